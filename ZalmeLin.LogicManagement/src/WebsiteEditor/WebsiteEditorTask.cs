/*
 * Runs an open website and its editing commands. SetUp takes the Website from the object editor's
 * model, adds the feature set's website editor tasks as postponed children, and OnStarted
 * activates the pages editor among them. The public bool methods are the toolbar and menu
 * commands, and most of them return true. Most either start a child task modally, with a context
 * pairing that task with the object it edits, or hand the work to the pages editor child or the
 * root task. Help commands start outside tools: the update agent process, a browser, MAPI mail,
 * and the help file.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using NLog;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.CommonUtils.Settings;
using ZalmeLin.Framework.Exceptions;
using ZalmeLin.Framework.Mapi;
using ZalmeLin.ProductManagement;
using ZalmeLin.ProductManagement.CsvImport;
using ZalmeLin.ProductManagement.CategoryEditors;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;
using ZalmeLin.WebsiteManagement.TemplateOperations;
using ZalmeLin.WebsiteManagement.ChangeWebsiteName;
using ZalmeLin.WebsiteManagement.ProtectWebsiteByPassword;
using ZalmeLin.WebsiteManagement.FtpSettingsEditor;
using ZalmeLin.LogicManagement.ExceptionHandling;
using ZalmeLin.LogicManagement.InternetConnection;
using ZalmeLin.OrderManagement.OrderSettingsEditor;
using ZalmeLin.Framework.AppSettingsEditor;
using ZalmeLin.Integration;
using ZalmeLin.Integration.Orders;
using ZalmeLin.Integration.Ftp;
using ZalmeLin.Integration.Ftp.Ftp;
using ZalmeLin.Registration;

namespace ZalmeLin.LogicManagement.WebsiteEditor
{
    /// <summary>
    /// Website task.
    /// </summary>
    public class WebsiteEditorTask : Task
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Registered in RegistryResources as the main toolbar image list; il16x16 is registered as
        /// the main menu image list.
        /// </summary>
        private ImageList il40x40;
        private ImageList il16x16;

        /// <summary>
        /// Used only by ContactSupportByEmail to log a failed connection attempt.
        /// </summary>
        private NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(WebsiteEditorTask));
        public WebsiteEditorTask(System.ComponentModel.IContainer container)
        {
            // Adding itself to the container means the container disposes this task.
            container.Add(this);

            InitializeComponent();
        }


        public WebsiteEditorTask()
        {
            InitializeComponent();
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region generated

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebsiteEditorTask));
            this.il40x40 = new System.Windows.Forms.ImageList(this.components);
            this.il16x16 = new System.Windows.Forms.ImageList(this.components);
            // 
            // il40x40
            // 
            this.il40x40.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.il40x40.ImageSize = new System.Drawing.Size(40, 40);
            this.il40x40.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il40x40.ImageStream")));
            this.il40x40.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // il16x16
            // 
            this.il16x16.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.il16x16.ImageSize = new System.Drawing.Size(16, 16);
            this.il16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il16x16.ImageStream")));
            this.il16x16.TransparentColor = System.Drawing.Color.Transparent;
        }
        #endregion generated

        public readonly string ForumUrl = @"http://www.forum.zaltatia.co.uk";

        /// <summary>
        /// Set as the MAPI recipient address in ContactSupportByEmail.
        /// </summary>
        public readonly string MailtoSupportUrl = @"support-request@zaltatia.co.uk";

        public readonly string TutorialsUrl = @"http://www.zaltatia.co.uk/tutorials";

        /// <summary>
        /// Assigned from the object editor's model in SetUp; commands that use it assume SetUp has
        /// run.
        /// </summary>
        private Website website = null;

        #region commands
		protected override void RegistryResources()
		{
			base.RegistryResources();

			this.RegistryResource("MainToolBarImageList", this.il40x40);
			this.RegistryResource("MainMenuImageList", this.il16x16);
		}

        public bool PreviewWebsite()
        {
            // Children.Require is cast to the pages editor type, which the template, preview and
            // search commands also forward to.
            WebsitePagesEditorTask tagPagesEditor 
                = (WebsitePagesEditorTask)this.Children.Require(typeof(WebsitePagesEditorTask));

            tagPagesEditor.PreviewWebsite();

            return true;
        }

        public bool WebsiteSaveAs()
        {
            WebsiteSaveAsTask saveAsTask = new WebsiteSaveAsTask();
            // The default file name is the website name plus the website extension inside the
            // user's websites folder, so a site named Shop is offered as Shop with that extension
            // there.
            saveAsTask.FileName = Path.Combine(LocationUtils.MyWebsitesFolder, this.website.Name + LocationUtils.WebsiteExtension);
            return saveAsTask.Start
                        (this.CreateChildTaskContext(saveAsTask, this.website));
        }

        public bool WebsiteNew()
        {
            return this.RootTask.WebsiteNew();
        }

        public bool WebsiteOpen()
        {
            // Passing null leaves the choice of file to the root task's open command.
            return this.RootTask.WebsiteOpen(null);
        }

        protected ZalmeLinTask RootTask
        {
            // A direct cast, so a root task of any other type throws InvalidCastException.
            get { return (ZalmeLinTask)this.Context.RootTask; }
        }
        #endregion

        #region import
        public bool ImportProducts()
        {
            // import
            CsvImportTask csvImportTask = new CsvImportTask();

            // The import task has no object model; its result is ignored.
            csvImportTask.StartModal(this.CreateChildTaskContext(csvImportTask, null));

            // force imported categories to be displayed
            CategoriesTreeEditorTask categoriesTreeEditorTask 
                = (CategoriesTreeEditorTask)TaskManager.GetTask(typeof(CategoriesTreeEditorTask));

            categoriesTreeEditorTask.SelectFirstCategory();
            
            return true;
        }
        #endregion
        #region template operations
        
        public Website Website
        {
            get {return this.website;}
        }

        public bool ChangeTemplate()
        {
            WebsitePagesEditorTask tagPagesEditor
                = (WebsitePagesEditorTask)this.Children.Require(typeof(WebsitePagesEditorTask));

            return tagPagesEditor.ChangeTemplate ();
        }

        public bool CustomizeTemplateStyles()
        {
            WebsitePagesEditorTask tagPagesEditor
                = (WebsitePagesEditorTask)this.Children.Require(typeof(WebsitePagesEditorTask));

            return tagPagesEditor.CustomizeTemplateStyles();
        }
        
        public bool ChangeTemplateColourScheme()
        {
            WebsitePagesEditorTask tagPagesEditor
                = (WebsitePagesEditorTask)this.Children.Require(typeof(WebsitePagesEditorTask));

            return tagPagesEditor.ChangeTemplateColourScheme();
        }

        public bool UpdateImageConstraints()
        {
            UpdateImageConstraintsTask task 
                = new UpdateImageConstraintsTask(Website.Template.ThumbnailImageSize, Website.Template.FullImageSize);
            
            task.StartModal(this.CreateChildTaskContext(task, website.Template));

            return true;
        }

        #endregion
        #region rename website
        public bool RenameWebsite()
        {
            ChangeWebsiteNameTask task = new ChangeWebsiteNameTask();

            task.StartModal(this.CreateChildTaskContext(task, this.website));

            return true;
        }
        #endregion
        #region password protect
        public bool PasswordProtect()
        {
            ProtectWebsiteByPasswordTask task 
                = new ProtectWebsiteByPasswordTask();

            task.StartModal(this.CreateChildTaskContext(task, this.Website));

            return true;
        }
        #endregion
        #region exit
        public bool Exit()
        {
            // The root task decides whether exiting may go on; the command returns true either
            // way.
            if (this.RootTask.ReadyToExit ())
            {
                this.RootTask.Exit();
            }

            return true;
        }
        #endregion
        #region options

        public bool EditInternetConnections()
        {
            ConnectingSettingsEditorTask connectingSettingsEditorTask = new ConnectingSettingsEditorTask();

            connectingSettingsEditorTask.StartModal(CreateChildTaskContext(connectingSettingsEditorTask,
                SettingsUtils.UserSettings.GetConnectionSettings()));

            return true;
        }

        public bool EditApplicationSettings()
        {
            ApplicationSettingsEditorTask appSettingsEditorTask = new ApplicationSettingsEditorTask();

            appSettingsEditorTask.StartModal(CreateChildTaskContext(appSettingsEditorTask, SettingsUtils.UserSettings));

            return true;
        }

        public bool EditListFTPSettings()
        {
            FtpSessionEditorTask task = new FtpSessionEditorTask();

            TaskResult taskResult = task.StartModal
                (this.CreateChildTaskContext (task, website.FtpSettings));

            // The website is saved only when the FTP settings editor ends with OK.
            if (taskResult == TaskResult.OK)
            {
                this.website.Save();
            }

            return true;
        }

        public bool EditOrderSettings()
        {
            OrderSettingsEditorTask task = new OrderSettingsEditorTask();

            task.StartModal(this.CreateChildTaskContext(task, SettingsUtils.UserSettings.GetOrderSettings()));

            return true;
        }

        #endregion

        #region help

        public bool CheckForOnlineUpdates()
        {
            string productCode = string.Empty;
            string updateAgentModulePath = string.Empty;

            // The connector is created before the try block, so its exceptions are not wrapped
            // below. It is disposed only after the update agent has exited.
            using (IInternetConnector connectionWrapper = InternetConnectionUtils.CreateInternetConnector(InternetConnectorActionOpenBehavior.Ask))
            {
                productCode = LocationUtils.ProductCode;
                updateAgentModulePath = LocationUtils.PathToUpdateAgentModule;

                try
                {
                    if (File.Exists(updateAgentModulePath))
                    {
                        // A missing agent file or a null or empty product code shows an
                        // information message instead of starting anything.
                        if (productCode != null && !(productCode.Equals(string.Empty)))
                        {
                            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                            startInfo.FileName = updateAgentModulePath;
                            // A product code of X1 gives the arguments "-auX1 -AppMenu".
                            startInfo.Arguments = string.Format("-au{0} -AppMenu", productCode);
                            startInfo.UseShellExecute = true;

                            using (System.Diagnostics.Process updateAgent = new System.Diagnostics.Process())
                            {
                                updateAgent.StartInfo = startInfo;
                                updateAgent.Start();
                                // Blocks this command until the update agent process ends.
                                updateAgent.WaitForExit();
                            }
                        }
                        else
                        {
                            DialogUtils.ShowInformation("#checkforupdatesaction_productcodebad", true);
                        }
                    }
                    else
                    {
                        DialogUtils.ShowInformation("#checkforupdatesaction_agentnotfound", true);
                    }
                }
                catch (Exception e)
                {
                    // Any exception inside the try, including a failed process start, is rethrown
                    // wrapped under a resource key.
                    throw new UpdateServiceException("#checkforupdatesaction_exception", e);
                }
            }

            return true;
        }

        public bool GotoOnlineForum()
        {
            ExplorerUtils.NavigateToWithCheckConnection(ForumUrl);

            return true;
        }

        public bool ContactSupportByEmail()
        {
            try
            {
                // The connector is opened and disposed straight away. A failure is only logged,
                // and the mail is prepared anyway.
                using (IInternetConnector connector = InternetConnectionUtils.CreateInternetConnector(InternetConnectorActionOpenBehavior.Ask))
                {
                }
            }
            catch (Exception e)
            {
                Logger.InfoException("Contact Support by Email. Can't establish connect to Internet.", e);
            }

            MapiClient mapiClient = new MapiClient(BaseForm.DefaultDailogOwner);
            mapiClient.RecipientAddress = MailtoSupportUrl;
            mapiClient.RecipientName = "supportdesk";

            mapiClient.BeginSend();

            return true;
        }

        public bool GotoOnlineVideoTutorials()
        {
            ExplorerUtils.NavigateToWithCheckConnection(TutorialsUrl);

            return true;
        }

        public bool ShowHelpGuide()
        {
            string keyword = string.Empty;
            HelpNavigator navigator = HelpNavigator.TableOfContents;

            // Opens the help file at its table of contents, using the root task's editor model,
            // cast to Form, as owner.
            Help.ShowHelp((Form)this.RootTask.Context.ObjectEditor.Model, LocationUtils.HelpFile, navigator, keyword);

            return true;
        }

        public bool ShowSupportRequestWizard()
        {
            SupportRequestWizardForm supportRequestWizardForm = new SupportRequestWizardForm();

            // The wizard is started with a PlannedException as the reason for the request.
            supportRequestWizardForm.Start(new PlannedException("Forced request wizard."));

            return true;
        }

        public bool ShowLicenseInformation()
        {
            LicenseInformationTask task = new LicenseInformationTask();

            task.StartModal(this.CreateChildTaskContext(task, LicenseUtils.GetLicense()));

            return true;
        }

        public bool ShowAbout()
        {
            AboutDialog aboutDialog = new AboutDialog();

            aboutDialog.ShowDialogUnderTopFrame();

            return true;
        }

        #endregion

        #region tasktips

        /// <summary>
        /// Created with the task, initialized in SetUp and disposed in TearDown.
        /// </summary>
        private Framework.EditFlow.TaskTips.TaskTipManager tipsProvider = new Framework.EditFlow.TaskTips.TaskTipManager();

        #endregion

        #region setup/teardown
        protected override void SetUp()
        {
            base.SetUp();

            this.tipsProvider.Initialize (this);
            // Must be set before the loop, because the feature set builds the editor tasks for
            // this website.
            this.website = (Website)this.ObjectEditor.Model;
            foreach (TaskStartInformation taskStartInformation in
                        Framework.FeatureSet.Features.CreateWebsiteEditorsTasks(this.website))
            {
                // Each editor is added postponed, with its own object model and action.
                this.AddPostponedChildren(taskStartInformation.Task, taskStartInformation.ObjectModel, taskStartInformation.TaskAction);
            }
        }

        protected override void OnStarted(EventArgs e)
        {
            base.OnStarted(e);
            // the editors start postponed and inactive: the first tab's editor is shown
            this.Children.Require(typeof(WebsitePagesEditorTask)).Activate();
        }

        protected override void ActivationProcessEndedOnThisTask()
        {
            base.ActivationProcessEndedOnThisTask();
            // back from a task without parts (save as, open): the pages editor is shown again
            if (this.Children.Find(typeof(WebsitePagesEditorTask)) != null)
                this.Children.Require(typeof(WebsitePagesEditorTask)).RunActivateOnce(this);
        }

        protected override void TearDown()
        {
            base.TearDown();

            // Runs after base.TearDown, so the tips provider outlives the base teardown.
            this.tipsProvider.Dispose();
       }

        #endregion
        #region tasktips provider
        public Framework.EditFlow.TaskTips.ITaskTipsProvider TipsProvider
        {
            get
            {
                return this.tipsProvider;
            }
        }
        #endregion

        #region synchro bar

        public bool DownloadOrders()
        {
            // Returns false without downloading when the website has never been uploaded, after
            // showing a localized message.
            if (this.website.HasBeenUploaded == false)
            {
                string msg = ResourceMgr.GetRS(this.GetType(), "#site_newer_upload");
                DialogUtils.ShowInformation(msg);
                return false;
            }

            OrderLoader loader = new OrderLoader();
            loader.DownloadOrders();
            return true;
        }

        public bool PublishWebsite()
        {
            FTPFileSynchronizerPointer pointer = FTPFileSynchronizerPointer.GetActiveInstance();
            // Clears the synchronization id before the shared synchronizer dialog is shown.
            pointer.ServersSynchronizeId = string.Empty;
            
            Syncronizer instance = Syncronizer.Instance;
            instance.ShowDialog();

            return true;
        }

        public bool SearchInfoEdit()
        {
            WebsitePagesEditorTask tagPagesEditor = (WebsitePagesEditorTask)this.Children.Require(typeof (WebsitePagesEditorTask));
            tagPagesEditor.SearchInfoEdit();

            return true;
        }

        #endregion
    }
}
