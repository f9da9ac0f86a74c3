/*
 * Persists user preferences, including nested connection and order settings, to a file in the user
 * settings folder. Reload keeps the in-memory values when no file exists. When the file exists but
 * loading fails, the current values are written over it and loaded again.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using System.IO;
using System.Xml.Serialization;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Settings
{
	public class UserSettings : AbstractPerstitantEntity, IUserSettings
	{
		public static readonly string UserSettingsFileName = "UserSettings.xml";


		#region private fields

		private ConnectionSettings connectionSettings = new ConnectionSettings();
		private OrderSettings orderSettings = new OrderSettings();

		private bool autoSaveChanges = false;
		private bool askBeforeClose = false;
		private bool removeMsWordStyles = true;


		#endregion

		#region constructor
		public UserSettings()
		{
		}
		#endregion

		#region 	  	Abstract Methods Implementation

		public override void Reload()
		{
			if (File.Exists(GetFileName()))
			{
				try
				{
					base.Reload();
				}
				catch
				{
					// Saving first replaces the unreadable file with the current in-memory values,
					// so the second Reload reads what was just saved. An exception from that retry
					// is not caught.
					base.Save();
					base.Reload();
				}
			}
		}

		protected override string GetFileName()
		{
			return Path.Combine(LocationUtils.UserSettingsFolder, ZalmeLin.Framework.Settings.UserSettings.UserSettingsFileName);
		}
		#endregion

		#region 	  	Interface Implementation


		/// <summary>
		/// Returns the same instance as the ConnectionSettings property, so edits through either
		/// path reach one object.
		/// </summary>
		public IConnectionSettings GetConnectionSettings()
		{
			return this.ConnectionSettings;
		}


		public IOrderSettings GetOrderSettings()
		{
			return this.OrderSettings;
		}


		#endregion

		#region 	  	Public Properties

		[PartOfCompositeEntity]
		public ConnectionSettings ConnectionSettings
		{
			get { return this.connectionSettings; }
		}

		[PartOfCompositeEntity]
		public OrderSettings OrderSettings
		{
			get { return orderSettings; }
		}

		public bool AutoSaveChanges
		{
			get { return this.autoSaveChanges; }
			set { this.autoSaveChanges = value; }
		}

		public bool AskBeforeClose
		{
			get { return this.askBeforeClose; }
			set { this.askBeforeClose = value; }
		}

		public bool RemoveMsWordStyles
		{
			get { return this.removeMsWordStyles; }
			set { this.removeMsWordStyles = value; }
		}

		#endregion
	}
}
