using System;
using System.Collections;
using Janus.Windows.GridEX;
using Microsoft.Win32;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Values the application keeps in the registry, under the current user's key of the
	/// application (<see cref="ObjectUtils.GetCurrentUserAppRegistryPath"/>) unless a path is given.
	/// </summary>
	public class RegUtils
	{
		#region Constants

		private static readonly string ProductCodeValueName = "ProductCode";
		private static readonly string ApplicationDataFolderValueName = "ApplicationDataFolder";
		private static readonly string LastWebsiteFileNameValueName = "LastWebsiteFileName";
		private static readonly string LastTempFolderNameValueName = "LastTempFolderName";
		private static readonly string GridLayoutKeyName = "GridLayout";

		#endregion

		#region Values of the application

		/// <summary>
		/// The product code the setup wrote for this version, or an empty string.
		/// </summary>
		public static string GetProductCode()
		{
			return GetInstallationValue(ProductCodeValueName);
		}

		/// <summary>
		/// The folder of the application's data the setup wrote for this version, or an empty string.
		/// </summary>
		public static string GetBaseApplicationDataFolder()
		{
			return GetInstallationValue(ApplicationDataFolderValueName);
		}

		/// <summary>
		/// The website file opened last.
		/// </summary>
		public static string LastWebsiteFileName
		{
			get { return GetStringValue(ObjectUtils.GetCurrentUserAppRegistryPath(), LastWebsiteFileNameValueName); }
			set { SetStringValue(ObjectUtils.GetCurrentUserAppRegistryPath(), LastWebsiteFileNameValueName, value); }
		}

		/// <summary>
		/// The temporary folder used last.
		/// </summary>
		public static string LastTempFolderName
		{
			get { return GetStringValue(ObjectUtils.GetCurrentUserAppRegistryPath(), LastTempFolderNameValueName); }
			set { SetStringValue(ObjectUtils.GetCurrentUserAppRegistryPath(), LastTempFolderNameValueName, value); }
		}

		private static string GetInstallationValue(string valueName)
		{
			string keyPath = ObjectUtils.GetVersionedAppRegistryPath();
			string result = GetStringValue(Registry.LocalMachine, keyPath, valueName);
			if (StringUtils.IsEmpty(result))
				result = GetStringValue(Registry.CurrentUser, keyPath, valueName);
			return result;
		}

		#endregion

		#region String values

		/// <summary>
		/// Reads a string value of a key of the current user; an empty string when there is none.
		/// </summary>
		public static string GetStringValue(string keyPath, string valueName)
		{
			return GetStringValue(Registry.CurrentUser, keyPath, valueName);
		}

		/// <summary>
		/// Writes a string value to a key of the current user, creating the key when needed.
		/// </summary>
		public static void SetStringValue(string keyPath, string valueName, string value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
			{
				key.SetValue(valueName, value == null ? string.Empty : value);
			}
		}

		private static string GetStringValue(RegistryKey root, string keyPath, string valueName)
		{
			try
			{
				using (RegistryKey key = root.OpenSubKey(keyPath))
				{
					if (key == null)
						return string.Empty;
					object value = key.GetValue(valueName);
					return value == null ? string.Empty : value.ToString();
				}
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		#endregion

		#region Contact details

		/// <summary>
		/// Writes the values (name to value) to the key.
		/// </summary>
		public static void SaveUserContactDetails(string keyPath, Hashtable values)
		{
			foreach (DictionaryEntry entry in values)
			{
				SetStringValue(keyPath, entry.Key.ToString(), entry.Value == null ? string.Empty : entry.Value.ToString());
			}
		}

		/// <summary>
		/// Reads all the values of the key (name to value); empty when the key doesn't exist.
		/// </summary>
		public static Hashtable RestoreUserContactDetails(string keyPath)
		{
			Hashtable values = new Hashtable();
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath))
			{
				if (key != null)
				{
					foreach (string valueName in key.GetValueNames())
					{
						values[valueName] = key.GetValue(valueName);
					}
				}
			}
			return values;
		}

		#endregion

		#region Grid layout

		/// <summary>
		/// Writes the widths and the visibility of the grid's columns.
		/// </summary>
		public static void SaveGridLayout(GridEX grid, string keyPath)
		{
			if (grid.RootTable == null)
				return;
			string gridKeyPath = GetGridKeyPath(grid, keyPath);
			foreach (GridEXColumn column in grid.RootTable.Columns)
			{
				SetStringValue(gridKeyPath, column.Key + ".Width", column.Width.ToString());
				SetStringValue(gridKeyPath, column.Key + ".Visible", column.Visible.ToString());
			}
		}

		/// <summary>
		/// Gives the grid's columns the widths and the visibility written by <see cref="SaveGridLayout"/>.
		/// </summary>
		public static void RestoreGridLayout(GridEX grid, string keyPath)
		{
			if (grid.RootTable == null)
				return;
			string gridKeyPath = GetGridKeyPath(grid, keyPath);
			foreach (GridEXColumn column in grid.RootTable.Columns)
			{
				string width = GetStringValue(gridKeyPath, column.Key + ".Width");
				if (!StringUtils.IsEmpty(width))
					column.Width = int.Parse(width);
				string visible = GetStringValue(gridKeyPath, column.Key + ".Visible");
				if (!StringUtils.IsEmpty(visible))
					column.Visible = bool.Parse(visible);
			}
		}

		private static string GetGridKeyPath(GridEX grid, string keyPath)
		{
			return ObjectUtils.AddLastSlash(keyPath) + GridLayoutKeyName + "\\" + grid.Name;
		}

		#endregion
	}
}
