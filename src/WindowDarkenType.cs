public enum WindowDarkenType 
{
    /// <summary>
    /// Full is 0, so an unset field darkens the full background.
    /// </summary>
    Full = 0,   //Full background darken
	Banner = 1, //Only left and right side of screen are darkened
	None = 2    //Nothing is darkened
}
