// Stand-in for the image CDN download: the requested image is read from a local folder (the
// IMAGE_CDN_PATH setting, else "cdn" under the persistent data path), by the URL's path, and
// saved under the local name in the persistent data path, on the next frame as a download would
// end. A missing file fails as the real request does, with a null texture. No network.
using System;
using System.IO;
using UnityEngine;

namespace pririto.net
{
	public class ImageRequest
	{
		private readonly string url;
		private readonly string fileName;
		private readonly Action<Texture2D> callback;

		public bool completed { get; private set; }

		public Texture2D imageTexture { get; private set; }

		public ImageRequest(string url, string fileName, Action<Texture2D> callback) : this(url, fileName, callback, false, false, false)
		{
		}

		/// <summary>
		/// The three flags tune the real download; here the image is always saved locally.
		/// </summary>
		public ImageRequest(string url, string fileName, Action<Texture2D> callback, bool saveLocally, bool forceDownload, bool runInBackground)
		{
			this.url = url;
			this.fileName = fileName;
			this.callback = callback;
			if (ImageInLocal(fileName) && !forceDownload)
			{
				Finish(LoadLocally(url, fileName));
			}
			else
			{
				new GameObject("ImageRequest " + fileName).AddComponent<Download>().request = this;
			}
		}

		private static string CdnFolder
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable("IMAGE_CDN_PATH");
				return string.IsNullOrEmpty(folder) ? Path.Combine(Application.persistentDataPath, "cdn") : folder;
			}
		}

		private static string LocalPath(string fileName)
		{
			return Path.Combine(Application.persistentDataPath, fileName);
		}

		public static bool ImageInLocal(string fileName)
		{
			return File.Exists(LocalPath(fileName));
		}

		public static Texture2D LoadLocally(string url, string fileName)
		{
			return ImageInLocal(fileName) ? Decode(File.ReadAllBytes(LocalPath(fileName))) : null;
		}

		private static Texture2D Decode(byte[] bytes)
		{
			Texture2D texture = new Texture2D(2, 2);
			texture.LoadImage(bytes);
			return texture;
		}

		private void Fetch()
		{
			string remote = Path.Combine(CdnFolder, new Uri(url).AbsolutePath.TrimStart('/'));
			if (!File.Exists(remote))
			{
				Debug.LogWarning("ImageRequest failed: " + url);
				Finish(null);
				return;
			}
			byte[] bytes = File.ReadAllBytes(remote);
			File.WriteAllBytes(LocalPath(fileName), bytes);
			Finish(Decode(bytes));
		}

		private void Finish(Texture2D texture)
		{
			imageTexture = texture;
			completed = true;
			if (callback != null)
			{
				callback(texture);
			}
		}

		private class Download : MonoBehaviour
		{
			public ImageRequest request;

			void Start()
			{
				request.Fetch();
				Destroy(gameObject);
			}
		}
	}
}
