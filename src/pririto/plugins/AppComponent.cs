namespace pririto.plugins
{
	/// <summary>
	/// A service the app creates at start with the game's name and the name of the object that
	/// receives native callbacks, and updates after each server answer.
	/// </summary>
	public abstract class AppComponent
	{
		protected string gameName;
		protected string nativeCallbacks;

		protected AppComponent(string gameName, string nativeCallbacks)
		{
			this.gameName = gameName;
			this.nativeCallbacks = nativeCallbacks;
		}

		/// <summary>
		/// After the first server answer.
		/// </summary>
		public virtual void InitialUpdate()
		{
		}

		/// <summary>
		/// After each later server answer.
		/// </summary>
		public virtual void UpdateData()
		{
		}
	}
}
