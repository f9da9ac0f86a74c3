/*
 * Edits the internet connection settings as one edit task. SetUp begins editing the whole settings
 * object and keeps it, and the public properties read and write proxy, dial-up and FTP values
 * directly on that object. Validate rejects dial-up without a connection name, and Commit saves
 * the settings after the base commit. SetUp must run before any property is used, because every
 * property dereferences the field it assigns.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Settings;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Settings;

namespace ZalmeLin.LogicManagement.InternetConnection
{
	/// <summary>
	/// Edit task for the internet connection settings.
	/// </summary>
	public class ConnectingSettingsEditorTask : Task
	{
        /// <summary>
        /// Assigned only in SetUp, so it is null before then.
        /// </summary>
        private ConnectionSettings connectionSettings;

		public ConnectingSettingsEditorTask()
		{
			InitializeComponent();
		}

        protected override void SetUp()
        {
            base.SetUp();
            // The result of BeginEditAll is cast to ConnectionSettings; an object of any other
            // type throws InvalidCastException here.
            connectionSettings = (ConnectionSettings) ObjectEditor.BeginEditAll();
        }

        protected override void Commit()
        {
            base.Commit();
            // Saving runs after base.Commit, so it persists the state left by the base commit.
            SettingsUtils.Save();
        }

        protected override void Rollback()
        {
            base.Rollback();
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            base.TaskTitle = "Internet Connection Settings";
		}
		#endregion

        public override void Validate()
        {
            base.Validate();

            // A connection name is required only when dial-up is enabled; with dial-up off, an
            // empty name passes.
            if (UseDialUp && StringUtils.IsEmpty(ConnectionName))
            {
                throw new ValidationException("#connection_name");
            }
        }

        #region public properties

        public bool UseProxy
        {
            get { return connectionSettings.ProxySettings.UseProxy;}
            set { connectionSettings.ProxySettings.UseProxy = value; }
        }

        public string ProxyServer
        {
            get { return connectionSettings.ProxySettings.ProxyServer;}
            set { connectionSettings.ProxySettings.ProxyServer = value; }
        }

        public string ProxyUserName
        {
            get { return connectionSettings.ProxySettings.ProxyUserName;}
            set { connectionSettings.ProxySettings.ProxyUserName = value; }
        }

        public string ProxyPassword
        {
            get { return connectionSettings.ProxySettings.ProxyPassword;}
            set { connectionSettings.ProxySettings.ProxyPassword = value; }
        }

        public int ProxyPort
        {
            get { return connectionSettings.ProxySettings.ProxyPort; }
            set { connectionSettings.ProxySettings.ProxyPort = value; }
        }

        public IConnectionSettings ConnectionSettings
        {
            // Returns the same object the properties edit, so changes made through it are part of
            // this edit.
            get {return connectionSettings; }
        }

        public bool UseDialUp
        {
            get{return connectionSettings.DialUpSettings.UseDialUp;}
            set{connectionSettings.DialUpSettings.UseDialUp=value;}
        }

        public bool HangUpAfterTransfer
        {
            get{return connectionSettings.DialUpSettings.HangUpAfterTransfer;}
            set{connectionSettings.DialUpSettings.HangUpAfterTransfer=value;}
        }

        public string ConnectionName
        {
            get{ return connectionSettings.DialUpSettings.ConnectionName; }
            set { connectionSettings.DialUpSettings.ConnectionName = value; }
        }

        public string[] AvailableConnections
        {
            get
            {
                string[] avaliConnections = connectionSettings.DialUpSettings.AvaliableConnections;

                // Reading this property can change state: with no name chosen, the first entry
                // becomes the name, e.g. ["Home","Work"] sets "Home". An empty list leaves the
                // name null, which Validate rejects if dial-up is on.
                if(ConnectionName == null && avaliConnections.Length > 0)
                    ConnectionName = avaliConnections[0];

                return avaliConnections;
            }
        }


        public bool FtpPassiveMode
        {
            get{return connectionSettings.FtpSettings.FtpPassiveMode;}
            set{connectionSettings.FtpSettings.FtpPassiveMode = value;}
        }

        #endregion
	}
}
