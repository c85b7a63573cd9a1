using System;

/// <summary>
/// Automated setup, using, or identifying of System colors.
/// </summary>
public enum ColorTheme 
{
    //Used by buttons, typically.
    ButtonColor = 0,

    //Commonly used by the machine or game background.
    BackgroundColor = 1,

    //Commonly used by the reels or the symbols.
    ReelColor = 2,

    //Environment's theme.
    MachineLevelColor = 3,

    //Spin Button's color.
    SpinButtonColor = 4
}
