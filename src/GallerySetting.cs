using System.IO;
using UnityEngine;

/// <summary>
/// The gallery's items, read from Resources/Config/GallerySettingConfig: one name a line, in the order
/// of AssetLibrary.GALLERY's artworks. Names are localization keys, read in the selected language.
/// </summary>
public class GallerySetting
{
	private static GallerySetting instance;

	public int galleryCount;
	public string[] galleryName;

	public static GallerySetting Instance {
		get {
			if (instance == null) {
				instance = new GallerySetting();
				instance.ReadGallerySettingConfig();
			}
			return instance;
		}
	}

	/// <summary>
	/// Reads the config again, so names follow a changed language.
	/// </summary>
	public void ReadGallerySettingConfig() {
		StringReader reader = new StringReader(((TextAsset)Resources.Load("Config/GallerySettingConfig")).text);
		int item = -1;
		for (string line = reader.ReadLine(); line != null; line = reader.ReadLine()) {
			if (line.Trim().Length == 0 || line.StartsWith("#")) {
				continue;
			}
			if (item < 0) {
				galleryCount = int.Parse(line.Trim());
				galleryName = new string[galleryCount];
			} else {
				galleryName[item] = LocalizationManager.Instance.GetText(line.Trim());
			}
			item++;
		}
	}
}
