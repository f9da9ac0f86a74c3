using System;
using System.IO;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Tells what the user may do with the application's folders; <see cref="Initialize"/> checks
	/// it once <see cref="LocationUtils"/> is initialized.
	/// </summary>
	public class SecurityUtils
	{
		private static bool accessAllowed = false;
		private static bool accessDenied = false;
		private static bool canWriteToTemplateFolder = false;

		/// <summary>
		/// Checks the access to the user's folders and to the templates folder.
		/// </summary>
		public static void Initialize()
		{
			accessAllowed = CanWrite(LocationUtils.UserSettingsFolder) && CanWrite(LocationUtils.TempFolder);
			accessDenied = !CanRead(LocationUtils.UserSettingsFolder) || !CanRead(LocationUtils.TempFolder);
			canWriteToTemplateFolder = CanWrite(LocationUtils.CoreTemplateFolder);
		}

		/// <summary>
		/// The user may write to the settings and temporary folders.
		/// </summary>
		public static bool AccessAllowed
		{
			get { return accessAllowed; }
		}

		/// <summary>
		/// The user may not even read the settings or temporary folders.
		/// </summary>
		public static bool AccessDenied
		{
			get { return accessDenied; }
		}

		/// <summary>
		/// The user may install templates.
		/// </summary>
		public static bool CanWriteToTemplateFolder
		{
			get { return canWriteToTemplateFolder; }
		}

		private static bool CanRead(string folder)
		{
			try
			{
				Directory.GetFiles(folder);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static bool CanWrite(string folder)
		{
			try
			{
				FileUtils.EnsureFolderExists(folder);
				string probe = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".tmp");
				File.WriteAllText(probe, string.Empty);
				File.Delete(probe);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
