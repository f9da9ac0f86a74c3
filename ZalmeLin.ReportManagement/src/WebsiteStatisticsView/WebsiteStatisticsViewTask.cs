/*
 * Builds a login request for an external website statistics page from the current license, and
 * exposes either the request or an error message for the page to show. OnActivated rebuilds the
 * header, form fields and address on each activation, then pushes the model to the page. SetUp
 * subscribes to license changes so that a new license reruns the same steps, and Dispose
 * unsubscribes.
 */
namespace ZalmeLin.ReportManagement.WebsiteStatisticsView
{
	using System;
	using System.Collections.Specialized;
	using System.ComponentModel;

	using NLog;

	using ZalmeLin.Framework;
	using ZalmeLin.Framework.Binding;
	using ZalmeLin.Framework.CommonUtils;
	using ZalmeLin.Framework.EditFlow;
	using ZalmeLin.Registration;

	public class WebsiteStatisticsViewTask : ZalmeLin.Framework.EditFlow.Task
	{
		#region Properties

		public Uri Uri
		{
			get { return uri; }
			set { uri = value; }
		}

		public NameValueCollection PostData
		{
			get { return postData; }
			set { postData = value; }
		}

		public string Header
		{
			get { return header; }
			set { header = value; }
		}

		/// <summary>
		/// An empty value means no error; HaveErrors is derived from it rather than stored.
		/// </summary>
		public string ErrorText
		{
			get
			{
				return this.errorText;
			}
		}

		public bool HaveErrors
		{
			get
			{
				return !StringUtils.IsEmpty(this.errorText);
			}
		}
		#endregion

		private Uri uri = null;	
		private NameValueCollection postData = null;
		private string header = null;

		/// <summary>
		/// Set by OnActivated: cleared when the statistics settings are usable, otherwise set to a
		/// localized message.
		/// </summary>
		private string errorText = string.Empty;

		#region Construction and destruction
		private System.ComponentModel.Container components = null;
        
		public WebsiteStatisticsViewTask()
		{
			InitializeComponent();
		}

		public WebsiteStatisticsViewTask(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			//Unsubscribing
			LicenseUtils.LicenseChangedHandler -= new EventHandler(RefreshPage);

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}	
			base.Dispose(disposing);
		}
        
		private void InitializeComponent()
		{ /// <remarks>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </remarks>
			components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void SetUp()
		{
			//Subscribing
			LicenseUtils.LicenseChangedHandler += new EventHandler(RefreshPage);

			base.SetUp();
			this.TaskTitle = this.ResourceCollection.RequireString("#title");
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);

			ILicense license = LicenseUtils.GetLicense();

			// There are three outcomes: no valid license, a valid license without a statistics
			// address, or one with an address. The last fills in the request and can still fail on
			// a malformed address.
			if (license.IsValid == true)
			{
				if (license.Statistics != null &&
					!ObjectUtils.IsEmpty(license.Statistics.StatsURL))
				{
					// Cleared first so an error from an earlier activation doesn't outlive a good
					// one.
					this.errorText = string.Empty;
					this.Header = WebsiteStatistics.RequestHeader;

					// A fresh collection on each activation keeps fields from earlier activations
					// from piling up in the post data.
					this.PostData = new NameValueCollection();
					this.PostData.Add(WebsiteStatistics.RequestLoginUser, "true");
					this.PostData.Add(WebsiteStatistics.RequestXAction, WebsiteStatistics.XActionLogin);
					this.PostData.Add(WebsiteStatistics.RequestSiteId, license.Statistics.SiteId);
					this.PostData.Add(WebsiteStatistics.RequestUserName, license.Statistics.UserName);
					this.PostData.Add(WebsiteStatistics.RequestPassword, license.Statistics.Password);
					
					try
					{
						// The Uri constructor throws on a malformed address. In that case the
						// error text carries the exception message, and uri keeps its earlier
						// value.
						this.uri = new Uri(license.Statistics.StatsURL);
						
					}
					catch (Exception ex)
					{
						Logger.WarnException("Bad website statistics url.", ex);
						this.errorText = 
							string.Format(this.ResourceCollection.RequireString("#connecterror"), ex.Message);
					}
				}
				else
				{
					Logger.WarnException("Bad website statistics object.", new Exception());
					this.errorText = string.Format(this.ResourceCollection.RequireString("#websitestatisticserror"));
				}
			}
			else
			{
				this.errorText = this.ResourceCollection.RequireString("#licensenotfound");
			}
			// Called on every branch so the bound page always reflects the new error or request
			// state.
			ForseModelToPage();
		}

		private void RefreshPage(object sender, EventArgs e)
		{
			// Reruns the activation logic when the license changes, so the page picks up new
			// credentials or a new error.
			this.OnActivated(new EventArgs());
		}

		private static readonly Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(WebsiteStatisticsViewTask));

	}
}
