/*
 * Exposes three user settings as task properties and saves them after the base commit. The
 * properties read and write the settings object that SetUp gets from ObjectEditor.BeginEditAll, so
 * using them before SetUp throws a NullReferenceException.
 */
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.Framework.AppSettingsEditor
{
	public class ApplicationSettingsEditorTask : Task
	{	
		private IUserSettings userSettings;

		public ApplicationSettingsEditorTask()
		{
			InitializeComponent();
		}

		protected override void SetUp()
		{
            base.SetUp();
            // The cast throws InvalidCastException if BeginEditAll returns something other than an
            // IUserSettings.
            userSettings = (IUserSettings)ObjectEditor.BeginEditAll();
		}

        private void InitializeComponent(){
			TaskTitle = "Application Settings";
        }

		#region Task properties
		
		public bool AutoSave
		{
			get { return userSettings.AutoSaveChanges; }
            set { userSettings.AutoSaveChanges = value; }
        }

        public bool AskBeforeClose
        {
            get { return userSettings.AskBeforeClose; }
            set { userSettings.AskBeforeClose = value; }
        }

        public bool RemoveMsWordStyles
        {
            get { return userSettings.RemoveMsWordStyles; }
            set { userSettings.RemoveMsWordStyles = value; }
        }

        #endregion //Task properties

        protected override void Commit()
        {
            base.Commit();
            // Save runs only after base.Commit has returned.
            userSettings.Save();
        }
    }
}
