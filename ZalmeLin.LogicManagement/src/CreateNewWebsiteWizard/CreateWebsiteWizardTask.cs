/*
 * Runs a multi-step wizard that gathers a website name, business category, business objectives,
 * sell region, online-payment choice and template, then builds and saves a new website. Each
 * step's page type comes from a feature-configured array indexed by the current step, and
 * validation picks its checks from that type's short lowercased name. Setters for category,
 * objectives and template raise change events so pages bound to this task can refresh. Commit
 * depends on the start-screen validation having run first, because that step fixes the file path
 * the new website is saved to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using ZalmeLin.WebsiteManagement;
using ZalmeLin.TemplateManagement;
using ZalmeLin.ProductManagement;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using static ZalmeLin.Framework.FeatureSet;
using ZalmeLin.Framework.WebsiteService;

using NLog;
using LogManager = NLog.LogManager;
using FileUtils = ZalmeLin.Framework.CommonUtils.Files.FileUtils;

namespace ZalmeLin.LogicManagement.CreateNewWebsiteWizard
{
	public class CreateWebsiteWizardTask : WizardTask
	{
		private NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(CreateWebsiteWizardTask));

		public event EventHandler TemplatePreviewChanged;
		public event EventHandler TemplatesChanged;
		public event EventHandler TemplateChanged;
		public event EventHandler TemplateThumbnailsChanged;
		public event EventHandler TemplateDescriptorNameChanged;
		public event EventHandler SellOptionAvaliableChanged;
		public event EventHandler SelectedTemplateCategoryChanged;

		private Website website = null;
		private string ZippedWebsiteFile = null;
		private IRootTask rootTask = null;

		public CreateWebsiteWizardTask()
			: base()
		{
			// StepCount and the current step's page type both read this array, so its length is
			// the number of wizard steps.
			stepPageTypes = Features.CreateNewWebsiteWizardPages;
		}

		protected override void SetUp()
		{
			// rootTask must be set before Name is assigned, because the Name setter updates the
			// caption through rootTask.RootForm.
			rootTask = TaskManager.Instance.RootTask;
			Name = "My Website";
			businessCategory = "";
			sellRegion = SellRegion.All;
			businessObjectives = Features.WebsiteFeatures.BusinessObjectives;
			paymentsOnline = Features.WebsiteFeatures.PaymentsOnline;
			// Assigning through the property raises the name, template and preview events, not
			// just the field.
			TemplateDescriptor = TemplateManager.GetInstance().Templates.Default;

			base.SetUp();
		}

		protected override Type GetCurrentStepCenterPartType()
		{
			return stepPageTypes[CurrentStep];
		}

		private Type[] stepPageTypes;

		protected override bool ValidateCurrentStep()
		{
			// Reduces the full type name to its last segment, so a type ending in
			// ".StartScreenPart" matches the case "startscreenpart".
			string typeName = GetCurrentStepCenterPartType().ToString().Trim().ToLower();
			if (typeName.LastIndexOf(".") != -1)
			{
				typeName = typeName.Substring(typeName.LastIndexOf(".") + 1);				
			}
			switch (typeName)
			{
				case "startscreenpart":
					if (StringUtils.IsEmpty(Name))
					{
						throw new ValidationException("Please, enter Website name.");
					}

					if (StringUtils.IsEmpty(BusinessCategory))
					{
						throw new ValidationException("Please, select business category.");
					}


					// Commit saves to this path, so it stays null unless this step has been
					// validated.
					ZippedWebsiteFile = Path.Combine(LocationUtils.MyWebsitesFolder, Name + LocationUtils.WebsiteExtension);
					if (File.Exists(ZippedWebsiteFile))
					{
						// Answering Yes accepts overwriting the existing file; any other answer
						// goes to ThrowValidationException.
						if (Messages.AskQuestion("#do_you_want_to_override", ZippedWebsiteFile) == DialogResult.Yes)
						{
							break;
						}

						Messages.ThrowValidationException("#please_chouse_another_name");

					}

					break;

				case "selectbusinessobjectivespart": break;

				case "selectwebsitetemplatepart":
					if (TemplateDescriptor == null)
					{
						throw new ValidationException("Please, select template.");
					}

					break;

				case "createwebsitepart":
					break;

				default:
					break;
			}
			// Failures are reported by exceptions, so reaching here always means the step passed.
			return true;
		}

		private string name;
		private string businessCategory;
		private string selectedTemplateCategory;
		private BusinessObjectives businessObjectives;
		private SellRegion sellRegion;
		private bool paymentsOnline;

		public override int StepCount
		{
			get { return stepPageTypes.Length; }
		}

		public string Name
		{
			get {return name; }
			set
			{
				// The name becomes part of the saved file name, so characters invalid in file
				// names are stripped before storing it; the main form caption is updated too.
				name = FileUtils.RemoveInvalidFileNameChars(value);
				((MainForm)rootTask.RootForm).SetCaption(name);
			}
		}

		public SellRegion SellRegion {
			get { return sellRegion; }
			set { sellRegion = value; }
		}

		public bool PaymentsOnline
		{
			// The stored flag is kept as set, but it reads true only while selling is available;
			// switching objectives back restores the earlier choice.
			get { return paymentsOnline && SellOptionAvaliable; }
			set { paymentsOnline = value; }
		}

		public bool SellOptionAvaliable
		{
			get { return businessObjectives == BusinessObjectives.MerchandiseOnline; }
		}

		public string BusinessCategory
		{
			get { return businessCategory; }
			set { businessCategory = value; }
		}

		public string SelectedTemplateCategory
		{
			get
			{
				// Until a category is picked, the business category is used; setting null also
				// falls back to it.
				return selectedTemplateCategory != null ? selectedTemplateCategory : BusinessCategory;
			}
			set
			{
				selectedTemplateCategory = value != null ? value : BusinessCategory;
				NotifyTemplateThumbnailsChanged();
				NotifyTemplatesChanged();
				NotifySelectedTemplateCategoryChanged();
			}
		}

		public BusinessObjectives BusinessObjectives
		{
			get { return businessObjectives; }
			set
			{
				businessObjectives = value;
				OnSellOptionAvaliableChanged();
			}
		}


		public string[] BusinessCategories
		{
			get { return WebsiteManager.BusinessCategories; }
		}

		public string[] TemplateCategories
		{
			get
			{
				// The all-templates entry comes first, then the business categories, so three
				// business categories give four entries.
				string[] result = new string[BusinessCategories.Length + 1];
				new string[] {TemplateManager.AllTemplatesCategoryName}.CopyTo(result, 0);
				BusinessCategories.CopyTo(result, 1);
				return result;
			} 
		}

		public ITemplateDescriptor TemplateDescriptor
		{
			get { return templateDescriptor; }
			set
			{
				templateDescriptor = value;
				NotifyTemplateNameChanged();
				NotifyTemplatePreviewChanged();
			}
		}

		public string TemplateDescriptorName
		{
			get
			{
				return TemplateDescriptor == null ? "" : TemplateDescriptor.TemplateName;
			}
		}

		public TemplateCollection Templates
		{
			// Built anew on every read, so the thumbnails and the gallery re-match both see the
			// current category.
			get { return GetTemplatesForSelectedTemplateCategory(); }
		}

		public ImageList TemplateThumbnails
		{
			get { return Templates.Thumbnails; }
		}

		public Image TemplatePreview
		{
			get { return TemplateDescriptor != null ? TemplateDescriptor.Preview : null; }
		}

		public Website Website
		{
			get { return website; }
		}

		protected override void Commit()
		{
			// The website is created outside the try block, so a failure while creating it skips
			// the cleanup below.
			base.Commit();

			website = WebsiteManager.Instance.CreateUnpackedWebsite(Name, TemplateDescriptor,
			                                                        SelectedTemplateCategory);

			try
			{
				WebsiteManager.Instance.SetActiveWebsite(website);

				CreateWebsiteStructure(website);

				website.ZippedWebsiteFile = ZippedWebsiteFile;

				// Saves straight to the path chosen during validation, without showing a file
				// dialog.
				WebsiteSaveAsTask saveAsTask = new WebsiteSaveAsTask();
				saveAsTask.FileName = website.ZippedWebsiteFile;
				saveAsTask.ShowFileDialog = false;
				saveAsTask.Start(CreateChildTaskContext(saveAsTask, website));

			}
			catch (Exception ex)
			{
				// Closes the partly built website and resets the temp folder before rethrowing, so
				// the caller still sees the failure.
				Logger.WarnException("Commit Failed", ex);
				if (website != null)
				{
					website.Close();
				}

				LocationUtils.ReInitializeTempFolder(true);

				throw;
			}
		}

		private void CreateWebsiteStructure(Website website)
		{
			// Only the MerchandiseOnline and ShoppingCart objectives remove a page, each by its
			// own pattern name; any other objective keeps every page.
			Webpage webpageToDelete =
				BusinessObjectives == BusinessObjectives.MerchandiseOnline ? website.GetPageByPatternName("page-online-shop") :
				BusinessObjectives == BusinessObjectives.ShoppingCart ? website.GetPageByPatternName("page-shopping-cart") :
				null;

			if (webpageToDelete != null)
			{
				webpageToDelete.Remove();
			}

			Catalogue pCatalogue = website.ProductCatalogue;
			// Without a product catalogue, the shipping and payment adjustments are skipped.
			if (pCatalogue == null) return;

			object[] shippingIdsToDelete = null;
			// Each region removes a fixed set of shipping IDs; All removes six, UnitedStates
			// removes none, and any other enum value throws.
			switch (SellRegion)
			{
				case SellRegion.All:
					shippingIdsToDelete = new object[6] { 3, 4, 5, 6, 7, 8 };
					break;
				case SellRegion.WorldOverExcludingCanada:
					shippingIdsToDelete = new object[4] { 5, 6, 7, 8 };
					break;
				case SellRegion.UnitedKingdom:
					shippingIdsToDelete = new object[2] { 7, 8 };
					break;
				case SellRegion.UnitedStates:
					shippingIdsToDelete = null;
					break;
				default:
					throw new ArgumentException("There is now such field in SellObject enum!", SellRegion.ToString());
			}

			if (shippingIdsToDelete != null)
			{
				// The IDs are stored as boxed objects and unboxed to int here; each entry is
				// deleted and then saved.
				foreach (int shippingIdToDelete in shippingIdsToDelete)
				{
					Shipping shippingtoDelete = pCatalogue.GetShippingById(shippingIdToDelete);
					shippingtoDelete.Delete();
					shippingtoDelete.Save(true);
				}
			}

			PaymentMethodCollection paymentMethods = pCatalogue.AllPaymentMethods;
			// Only online payment methods change; each is allowed exactly when PaymentsOnline
			// reads true.
			foreach (PaymentMethod paymentMethod in paymentMethods)
			{
				if (paymentMethod.Online)
				{
					paymentMethod.Allowed = PaymentsOnline;
					paymentMethod.Save(true);
				}
			}
		}

		private TemplateCollection GetTemplatesForSelectedTemplateCategory()
		{
			TemplateCollection templateCollection = TemplateManager.GetInstance().Templates;

			if (SelectedTemplateCategory == TemplateManager.AllTemplatesCategoryName)
			{
				return templateCollection;
			}

			TemplateCollection result = new TemplateCollection();

			foreach (ITemplateDescriptor td in templateCollection)
			{
				// Templates in the default category are offered alongside those in the selected
				// category.
				if (td.Category == SelectedTemplateCategory || td.Category == TemplateManager.DefaultCategoryName)
				{
					result.Add(td);
				}
			}

			return result;
		}

		public void ViewOnlineGallery()
		{
			// Keeps a copy of the current selection so it can be matched by template name in the
			// collection read after the gallery call.
			ITemplateDescriptor templateClone = null;
			if (TemplateDescriptor != null)
			{
				templateClone = (ITemplateDescriptor)TemplateDescriptor.Clone();
			}

			TemplateManager.GetInstance().ViewOnlineGallery();

			if (templateClone != null)
			{
				foreach (ITemplateDescriptor templateDescriptor in Templates)
				{
					if (templateDescriptor.TemplateName == templateClone.TemplateName)
					{
						TemplateDescriptor = templateDescriptor;
						break;
					}
				}
			}

			// The old selection is kept when no name matches, so this falls back to the first
			// template only when nothing was selected before.
			if (TemplateDescriptor == null)
			{
				foreach (ITemplateDescriptor templateDescriptor1 in Templates)
				{
					TemplateDescriptor = templateDescriptor1;
					break;
				}
			}

			// All template events fire after the gallery call, even when the selection did not
			// change.
			NotifyTemplateThumbnailsChanged();
			NotifyTemplatesChanged();
			NotifyTemplatePreviewChanged();
			NotifyTemplateNameChanged();
		}

		public bool WebsiteOpen()
		{
			// Passes an empty string to the root task's WebsiteOpen.
			return ((ZalmeLinTask)Context.RootTask).WebsiteOpen(String.Empty);
		}

		public void Exit()
		{
			((ZalmeLinTask)Context.RootTask).Exit();
		}

		protected virtual void NotifyTemplateNameChanged()
		{
			OnTemplateNameChanged(EventArgs.Empty);
		}

		protected void NotifyTemplatePreviewChanged()
		{
			// A preview change also counts as a template change, so TemplateChanged fires first.
			NotifyTemplateChanged();
			OnTemplatePreviewChanged();
		}

		private void OnSellOptionAvaliableChanged()
		{
			// The null check skips raising the event when it has no subscribers.
			if (SellOptionAvaliableChanged != null)
			{
				SellOptionAvaliableChanged(this, EventArgs.Empty);
			}
		}

		private void NotifyTemplatesChanged()
		{
			if (TemplatesChanged != null)
			{
				TemplatesChanged(this, EventArgs.Empty);
			}
		}

		private void NotifySelectedTemplateCategoryChanged()
		{
			if (SelectedTemplateCategoryChanged != null)
			{
				SelectedTemplateCategoryChanged(this, EventArgs.Empty);
			}
		}

		protected void NotifyTemplateChanged()
		{
			if (TemplateChanged != null)
			{
				TemplateChanged(this, EventArgs.Empty);
			}
		}

		protected void NotifyTemplateThumbnailsChanged()
		{
			if (TemplateThumbnailsChanged != null)
			{
				TemplateThumbnailsChanged(this, EventArgs.Empty);
			}
		}

		protected virtual void OnTemplateNameChanged(EventArgs e)
		{
			if (TemplateDescriptorNameChanged != null)
			{
				TemplateDescriptorNameChanged(this, e);
			}
		}

		protected void OnTemplatePreviewChanged()
		{
			if (TemplatePreviewChanged != null)
			{
				TemplatePreviewChanged(this, EventArgs.Empty);
			}
		}

		private ITemplateDescriptor templateDescriptor;
	}
}
