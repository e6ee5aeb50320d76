using System.IO;
using UnityEngine;
using Coredian.Data.Storage;

namespace Coredian.Data
{
	/// <summary>
	/// This class is the data Core module: it holds the core configuration read from config.json.
	/// </summary>
	public class Data : IData
	{
		Container config;

		public Container Config
		{
			get
			{
				return config;
			}
		}

		/// <summary>
		/// No storage implementation is part of this build.
		/// </summary>
		public IStorage Storage
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Reads config.json from Resources (loaded without its extension, as Resources.Load
		/// expects), else from the StreamingAssets file; with neither, the config is empty.
		/// </summary>
		public void Initialize()
		{
			string text = null;
			TextAsset asset = Resources.Load<TextAsset>(Path.ChangeExtension(Constants.resourcesConfigPath, null));
			if (asset != null)
			{
				text = asset.text;
			}
			else if (File.Exists(Constants.assetsConfigPath))
			{
				text = File.ReadAllText(Constants.assetsConfigPath);
			}
			config = text != null ? Container.FromJson(text) : new Container();
		}
	}
}
