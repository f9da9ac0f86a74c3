using System;

namespace ZalmeLin.Framework.CommonUtils.Settings
{
	/// <summary>
	/// The application's settings: the run arguments and the user's settings file.
	/// </summary>
	public class SettingsUtils
	{
		private static ZalmeLin.Framework.Settings.ApplicationSettings applicationSettings = null;
		private static ZalmeLin.Framework.Settings.UserSettings userSettings = null;

		/// <summary>
		/// The settings given on the command line.
		/// </summary>
		public static IApplicationSettings ApplicationSettings
		{
			get
			{
				lock (typeof(SettingsUtils))
				{
					if (applicationSettings == null)
						applicationSettings = new ZalmeLin.Framework.Settings.ApplicationSettings();
					return applicationSettings;
				}
			}
		}

		/// <summary>
		/// The user's settings, read from the settings folder the first time they are asked for.
		/// </summary>
		public static IUserSettings UserSettings
		{
			get
			{
				lock (typeof(SettingsUtils))
				{
					if (userSettings == null)
						userSettings = new ZalmeLin.Framework.Settings.UserSettings();
					return userSettings;
				}
			}
		}

		/// <summary>
		/// Writes the user's settings to their file.
		/// </summary>
		public static void Save()
		{
			UserSettings.Save();
		}
	}
}
