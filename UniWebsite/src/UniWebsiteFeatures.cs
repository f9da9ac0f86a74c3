/*
 * Supplies the product identity and behavior switches that the framework reads through
 * AbstractFeatures: the name, icon and help file, plus disabled support requests and online
 * gallery. It also returns a website-features object from the factory method. FTP settings come
 * from whichever website is currently active.
 */
using System;
using System.Reflection;
using System.Drawing;
using ZalmeLin.Framework.Features;
using ZalmeLin.Framework.Features.Implementation;
using ZalmeLin.Framework;
using ZalmeLin.Framework.WebsiteService;
using ZalmeLin.WebsiteManagement;

namespace UniWebsite
{
	public class UniWebsiteFeatures : AbstractFeatures
	{
		#region Primitive Features
		public override Icon ApplicationIcon
		{
			get
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				// This overload prefixes the name with the type's namespace, so the resource
				// looked up is "UniWebsite.UniWebsite.ico". A new Icon is built on every read.
				return new Icon(assembly.GetManifestResourceStream(this.GetType(), "UniWebsite.ico"));
			}
		}

		public override string ApplicationHelpFileName
		{
			get
			{
				return "UniWebsite 2006 Help.chm";
			}
		}

		public override string ProductName
		{
			get
			{
				return "UniWebsite";
			}
		}

		public override string DisplayProductName
		{
			get
			{
				return "UniWebsite 2006";
			}
		}

		public override SupportRequestType SupportRequestType
		{
			get
			{
				return SupportRequestType.Disabled;
			}
		}

		public override bool UseOnLineGallery
		{
			get
			{
				return false;
			}
		}
		#endregion


		#region Object Factory
		protected override IWebsiteFeatures CreateWebsiteFeatures()
		{
			return new UniWebsiteWebsiteFeatures();
		}
		#endregion


		#region Customized Behaviors
		public override bool HashInheritedFtpSettingsDialog
		{
			get
			{
				return true;
			}
		}

		public override ZalmeLin.Framework.FtpConnectionSettings FtpSettings
		{
			get
			{
				// Returns null when the website manager or its active website is absent, so
				// callers must handle a missing value.
				FtpConnectionSettings ftpSettings = null;
				if (WebsiteManager.Instance != null && WebsiteManager.Instance.ActiveWebsite != null)
				{
					ftpSettings = WebsiteManager.Instance.ActiveWebsite.FtpSettings;
				}
				return ftpSettings;
			}
		}
		#endregion
	}
}
