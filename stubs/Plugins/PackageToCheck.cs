// Stand-in for the installed-apps plugin's entry of a game to check.
namespace pririto.plugins
{
	public class PackageToCheck
	{
		readonly string gameName;
		readonly string packageName;
		readonly string assetName;

		public PackageToCheck(string gameName, string packageName, string assetName)
		{
			this.gameName = gameName;
			this.packageName = packageName;
			this.assetName = assetName;
		}

		public string GetGameName()
		{
			return gameName;
		}

		public string GetPackageName()
		{
			return packageName;
		}

		public string GetAssetName()
		{
			return assetName;
		}
	}
}
