using System.Xml.Serialization;
using Microsoft.Win32;
using IS.Foundation;
using IS.Gantt;

namespace IS.Gantt.PppClient
{
	/// <summary>
	/// Globals that may be useful throughout the PPP Client program.
	/// </summary>
	public static class Globals
	{
		/// <summary>
		/// The method used to get a setting.
		/// </summary>
		public static GetSettingDelegate GetSetting;

		/// <summary>
		/// The method used to save a setting.
		/// </summary>
		public static SaveSettingDelegate SaveSetting;

		/// <summary>
		/// The default key where settings are stored.
		/// </summary>
		public static string RegistrySectionKey = @"Software\Dorlania-Software\IS-Gantt-PppClient\Settings";

				
		/// <summary>
		/// Signature for GetSetting: takes a setting key and returns its stored value as a string.
		/// </summary>
		public delegate string GetSettingDelegate(string key);
		/// <summary>
		/// Signature for SaveSetting: stores a string value under the given key.
		/// </summary>
		public delegate void SaveSettingDelegate(string key, string value);
	}
}
