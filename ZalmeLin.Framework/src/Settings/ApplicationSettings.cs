/*
 * Reads startup switches from command-line arguments and persists application settings to a file
 * in the user settings folder. InitializeByRunArgs must run with non-null args before StartUpArgs
 * or the parameter readers are used, because startUpArgs stays null until then. Flags come from
 * exact switches such as "-debug". The website file wins over the template, which is read only
 * when no existing website file was given.
 */
using System;
using System.Collections;
using System.IO;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Zip;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Framework.Settings
{
	public class ApplicationSettings : AbstractPerstitantEntity, IApplicationSettings
	{
		private bool developerMode = false;
		private bool skipFtpUpdate = false;
		private bool localTest = false;
		private bool debug = false;
		private string openWebsiteFile = string.Empty;
		private string installTemplateFile = string.Empty;

		private ArrayList startUpArgs = null;

		public ApplicationSettings()
		{
			
		}

		public void InitializeByRunArgs(string[] args)
		{
			if (args != null)
			{
				this.startUpArgs = new ArrayList(args);
				// Flags can only be switched on here; an absent switch leaves any earlier value
				// unchanged.
				ReadBoolArg("debug", ref this.debug);
				ReadBoolArg("developerMode", ref this.developerMode);
				ReadBoolArg("localTest", ref this.localTest);
				ReadBoolArg("skipFtpUpdate", ref this.skipFtpUpdate);
				
				this.openWebsiteFile = ReadStringParameter("website");
				// A path that does not exist is discarded, which lets the template branch below
				// run.
				this.openWebsiteFile = File.Exists(this.openWebsiteFile) ? this.openWebsiteFile : string.Empty;  

				if (StringUtils.IsEmpty(this.openWebsiteFile))
				{
					this.installTemplateFile = ReadStringParameter("template");
					if (!StringUtils.IsEmpty(this.installTemplateFile))
					{
						// A template is kept only when ZipUtils finds a template info file name in
						// it; otherwise it is cleared.
						if (StringUtils.IsEmpty(ZipUtils.FindTemplateInfoFileName(this.installTemplateFile)))
						{
							this.installTemplateFile = string.Empty;
						}
					}
				}
			}
		}

		private string ReadStringParameter(string parameter)
		{
			string result = string.Empty;
			parameter = ArgsPrefix + parameter;
			foreach (string arg in this.startUpArgs)
			{
				// Matches by prefix, so the value follows the switch directly: "-templatex.zip"
				// yields "x.zip". The first matching argument wins, and no match yields an empty
				// string.
				if (arg.IndexOf(parameter) == 0)
				{
					result = arg.Substring(parameter.Length);
					break;
				}
			}
			return result;
		}

		private void ReadBoolArg(string argName, ref bool value)
		{
			if (this.startUpArgs.Contains(ArgsPrefix + argName))
			{
				value = true;
			}
		}

		#region 	  	Abstract Methods Implementation
	
		public override void Reload()
		{
			
		}
		
		protected override string GetFileName()
		{
			return Path.Combine(LocationUtils.UserSettingsFolder, ApplicationSettingsFileName);
		} 
		#endregion
		
		#region Public properties

		public bool DeveloperMode
		{
			get { return this.developerMode; }
			set { this.developerMode = value; }
		}

		public bool SkipFtpUpdate
		{
			get { return this.skipFtpUpdate; }
			set { this.skipFtpUpdate = value; }
		}

		public bool LocalTest
		{
			get { return this.localTest; }
			set { this.localTest = value; }
		}

		public bool Debug
		{
			get { return this.debug; }
			set { this.debug = value; }
		}

		public IList StartUpArgs
		{
			// Returns a copy, so callers cannot alter the stored argument list. Throws if
			// InitializeByRunArgs was never given arguments.
			get { return (IList)this.startUpArgs.Clone(); }
		}

		public string OpenWebsiteFile
		{
			get { return this.openWebsiteFile; }
		}

		public string InstallTemplateFile
		{
			get { return this.installTemplateFile; }
		}

		public OpenApplicationWith OpenApplicationWith
		{
			get
			{
				// Stays None when neither a website nor a template was accepted.
				OpenApplicationWith result = OpenApplicationWith.None;
				if (!StringUtils.IsEmpty(OpenWebsiteFile))
				{
					result = OpenApplicationWith.Website;
				}
				else if (!StringUtils.IsEmpty(this.installTemplateFile))
				{
					result = OpenApplicationWith.Template;
				}
				return result;
			}
		}
		#endregion


		#region constants


		private static string ApplicationSettingsFileName = "ApplicationSettings.xml";

		private static string ArgsPrefix = "-";

		#endregion
	}
}
