/*
 * Previews a single page chosen by a subclass, using the website taken from the
 * WebsitePagesEditorTask at setup. Each out-of-date pass rechecks whether a preview page exists.
 * When none does, the task shows an error title and message instead of the preview; otherwise it
 * may force the page's content to change if UpdatingPreview says so.
 */
using System;

using ZalmeLin.Framework.EditFlow;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;

namespace ZalmeLin.WebsiteManagement.ProductCataloguePreviews
{
	public class CataloguePreviewTask : PageAccessorTask
	{
		#region Events
		public event EventHandler HaveErrorsChanged;
		public event EventHandler ErrorMessageChanged;
		#endregion

		private Website website = null;

		private string errorMessage = string.Empty;
		private bool haveErrors = false;
        bool firstUpdate = true;

		public CataloguePreviewTask()
		{
		}

		protected override void SetUp()
		{
			base.SetUp ();

			website = (Website)((WebsitePagesEditorTask)TaskManager.Instance[typeof(WebsitePagesEditorTask)]).Website;
		}

		protected override Website Website
		{
			get
			{
				return website;
			}
		}

        
		public bool HaveErrors
		{
			get
			{
				return haveErrors;
			}
		}

		public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
        }

		protected Webpage PreviewPage
		{
			get
			{
                if (website == null)
				{
					return null;
				}

				return FindPreviewPage();
			}
		}

		/// <summary>
		/// Throws unless overridden; UpdateErrors reads it only when no preview page is found.
		/// </summary>
		protected virtual string DefaultTitleKey
		{
			get
			{
				throw new NotImplementedException();
			}
		}


		protected virtual Webpage FindPreviewPage()
		{
			throw new NotImplementedException();
		}		

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated (e);

			this.Webpage = PreviewPage;
			OutOfDate ();
		}

		protected virtual bool UpdatingPreview()
		{
			return false;
		}

		protected override void ActivationProcessEndedOnThisTask()
		{
			base.ActivationProcessEndedOnThisTask ();

			Context.ParentTask.RunActivateOnce(this);
		}

		void UpdateErrors()
		{
			bool noHasPreview = PreviewPage == null;

			// Nothing happens unless the state flips, so events fire only on transitions. For
			// example, a missing page sets haveErrors true; when the page later appears, both
			// texts are cleared and firstUpdate is reset.
			if(noHasPreview == haveErrors)
			{
				return;
			}

			haveErrors = noHasPreview;

			if(haveErrors)
			{
				TaskTitle =	ResourceCollection.RequireString(DefaultTitleKey);
				errorMessage = ResourceCollection.RequireString("#message_please_add_online_shop");
			}
			else
			{
				TaskTitle = string.Empty;
				errorMessage = string.Empty;
			}

            if (!haveErrors)
            {
                firstUpdate = true;
            }

			if(HaveErrorsChanged != null)
			{
				HaveErrorsChanged(this, EventArgs.Empty);
			}

			if(ErrorMessageChanged != null)
			{
				ErrorMessageChanged(this, EventArgs.Empty);
			}
		}


        public bool IsFirstUpdate
        {
            get
            {
                return firstUpdate;
            }
        }

		protected override void AfterOutOfDate()
		{
			base.AfterOutOfDate();

			UpdateErrors();
            try
            {

                if (HaveErrors)
                {
                    return;
                }

                if (!UpdatingPreview())
                {
                    return;
                }
            }
            finally
            {
                // Runs even on the early returns, so only the pass after construction or after
                // errors clear sees IsFirstUpdate as true.
                firstUpdate = false;
            }

            // Reached only with a preview page and a true UpdatingPreview; the base
            // UpdatingPreview returns false.
            PreviewPage.ForceContentChanged();
		}
	}
}
