// Stand-in for the device plugin that tells which of the studio's games are installed. What it
// checks and reports comes from the local setting installed_apps.json in the persistent data
// path: "packages" (name, package, asset) to check, "installed" (package names) and "promos" (the
// network promos). Opening an app logs the package and the address.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using MiniJSON;

namespace pririto.plugins
{
	public class InstalledAppsPlugin
	{
		static IDictionary Setting()
		{
			string file = Path.Combine(Application.persistentDataPath, "installed_apps.json");
			IDictionary setting = File.Exists(file) ? Json.Deserialize(File.ReadAllText(file)) as IDictionary : null;
			return setting ?? new Dictionary<string, object>();
		}

		static List<object> List(string key)
		{
			return Setting()[key] as List<object> ?? new List<object>();
		}

		public static PackageToCheck[] PackagesToCheck
		{
			get
			{
				List<PackageToCheck> packages = new List<PackageToCheck>();
				foreach (object package in List("packages"))
				{
					IDictionary entry = (IDictionary)package;
					packages.Add(new PackageToCheck((string)entry["name"], (string)entry["package"], (string)entry["asset"]));
				}
				return packages.ToArray();
			}
		}

		public static string[] StringPackagesToCheck
		{
			get { return System.Array.ConvertAll(PackagesToCheck, p => p.GetPackageName()); }
		}

		public static List<object> NetworkPromos
		{
			get { return List("promos"); }
		}

		public static bool IsInstalled(string packageName)
		{
			return List("installed").Contains(packageName);
		}

		/// <summary>The installed state of each package; the app is then told the check is done.</summary>
		public static Dictionary<string, bool> GetInstalledApps(PackageToCheck[] packages)
		{
			Dictionary<string, bool> installed = new Dictionary<string, bool>();
			foreach (PackageToCheck package in packages)
			{
				installed[package.GetPackageName()] = IsInstalled(package.GetPackageName());
			}
			NotificationCenter.DefaultCenter.PostNotification(null, "OnInstalledAppsResponded");
			return installed;
		}

		public static void OpenApp(string packageName, string url)
		{
			Debug.Log("OpenApp: " + packageName + " " + url);
		}
	}
}
