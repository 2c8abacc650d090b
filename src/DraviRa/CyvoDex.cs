/*
 * Static holder for shared settings: language and resolution lists, banner method and position
 * strings, orientation, a _loaded flag, and quality entries pairing a ram value with a quality
 * level and texture limit.
 */
using UnityEngine;

namespace DraviRa{
	internal static class CyvoDex{
		public static string[] availableLanguages;
		public static string[] resolutions;
		public struct banPos{
			public string x;
			public string y;
		}
		public static string bannerMethod;
		public static banPos bannerPosition;
		public static string orientation;
		public static bool _loaded = false;
		
		public struct CustomQualitySetting{
			public int ram;
			public int qualityLevel;
			public int masterTextureLimit;
		}
		
		public static CustomQualitySetting[] customQualitySettings;
		
	}
}
