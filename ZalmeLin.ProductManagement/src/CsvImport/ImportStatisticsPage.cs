/*
 * A wizard page in the CSV product import shows a list of assessment lines and lets the user go to
 * the next step, go back, or cancel. BindControls pairs the three buttons, the three option
 * checkboxes, and the page's own Items and HasError properties with member names through the base
 * UiPart. Setting Items rebuilds the list view. Each line becomes one row, and the last row gets a
 * different icon from the others.
 */
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.CsvImport
{
    public class ImportStatisticsPage : UiPart
    {
        private Label lblTitle;
        private System.ComponentModel.IContainer components;
        private ZalmeLin.Framework.Components.PanelEx pnlBack;
        private Janus.Windows.EditControls.UIButton btnCancel;
        private Janus.Windows.EditControls.UIButton btnPrev;
        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.Panel pnlLictBorder;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView listStat;
        private System.Windows.Forms.ImageList imList;
        private System.Windows.Forms.Label lblResult;
        private Janus.Windows.EditControls.UICheckBox chOver;
        private System.Windows.Forms.Panel pnlBtn;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label label2;
        private Janus.Windows.EditControls.UIButton btnNext;
        private Janus.Windows.EditControls.UIGroupBox gbOptions;
        private Janus.Windows.EditControls.UICheckBox chDispWeb;
        private Janus.Windows.EditControls.UICheckBox chSelWeb;
        protected System.Windows.Forms.Label lblInfo;

        protected IItemsCollectionFormatter csvDataDelimiterFormatter = new ObjectToUiComboBoxItemFormatter(true);
        
        public ImportStatisticsPage()
        {
            //
            // Required for Windows.Forms Form Designer
            //
            InitializeComponent();

            this.Text = "Import Products";
        }

        /// <summary>
        /// Each call passes a control, or the page itself, to base.BindMember with a member name,
        /// and most calls also pass a second name. What each pairing does is decided by UiPart.
        /// </summary>
        protected override void BindControls()
        {
            base.BindMember(btnNext, "Click", "NextStep");
            base.BindMember(btnPrev, "Click", "PrevStep");
            base.BindMember(btnCancel, "Click", "Exit");
            base.BindMember(this, "HasError");
            base.BindMember(this, "Items", "ConvertStatistic");
            base.BindMember(chOver, "Checked", "OverwriteExisting");
            base.BindMember(chDispWeb, "Checked", "ShowOnWeb");
            base.BindMember(chSelWeb, "Checked", "SellOnWeb");
        }

        /// <summary>
        /// Releases resources before disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns imList because the image list was built with this.components.
            // Disposing the container therefore also frees the list view's icons.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Starts as an empty array, so Items never returns null before its first set.
        /// </summary>
        private string[] items = new string[] { };
        private bool hasError = false;

        #region Windows Form Designer generated code
        /// <summary>
        /// Do not put any code inside this method.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImportStatisticsPage));
            this.pnlBack = new ZalmeLin.Framework.Components.PanelEx();
            this.gbOptions = new Janus.Windows.EditControls.UIGroupBox();
            this.chSelWeb = new Janus.Windows.EditControls.UICheckBox();
            this.chDispWeb = new Janus.Windows.EditControls.UICheckBox();
            this.chOver = new Janus.Windows.EditControls.UICheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlList = new System.Windows.Forms.Panel();
            this.pnlLictBorder = new System.Windows.Forms.Panel();
            this.listStat = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imList = new System.Windows.Forms.ImageList(this.components);
            this.pnlBtn = new System.Windows.Forms.Panel();
            this.btnPrev = new Janus.Windows.EditControls.UIButton();
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.btnNext = new Janus.Windows.EditControls.UIButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOptions)).BeginInit();
            this.gbOptions.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.pnlLictBorder.SuspendLayout();
            this.pnlBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBack
            // 
            this.pnlBack.BackColor = System.Drawing.Color.White;
            this.pnlBack.BackgroundImageLayout = ZalmeLin.Framework.Components.BackgroundImageLayout.Stretch;
            this.pnlBack.Controls.Add(this.gbOptions);
            this.pnlBack.Controls.Add(this.label2);
            this.pnlBack.Controls.Add(this.label1);
            this.pnlBack.Controls.Add(this.lblResult);
            this.pnlBack.Controls.Add(this.lblInfo);
            this.pnlBack.Controls.Add(this.pnlList);
            this.pnlBack.Controls.Add(this.pnlBtn);
            this.pnlBack.Controls.Add(this.lblTitle);
            this.pnlBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBack.ImageLocation = new System.Drawing.Point(0, 0);
            this.pnlBack.ImageTruncationSize = new System.Drawing.Size(0, 0);
            this.pnlBack.Location = new System.Drawing.Point(0, 0);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(650, 570);
            this.pnlBack.TabIndex = 1;
            // 
            // gbOptions
            // 
            this.gbOptions.BackColor = System.Drawing.Color.Transparent;
            this.gbOptions.Controls.Add(this.chSelWeb);
            this.gbOptions.Controls.Add(this.chDispWeb);
            this.gbOptions.Controls.Add(this.chOver);
            this.gbOptions.Location = new System.Drawing.Point(10, 312);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(632, 208);
            this.gbOptions.TabIndex = 57;
            this.gbOptions.Text = "Import Options";
            this.gbOptions.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // chSelWeb
            // 
            this.chSelWeb.Checked = true;
            this.chSelWeb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chSelWeb.Location = new System.Drawing.Point(16, 88);
            this.chSelWeb.Name = "chSelWeb";
            this.chSelWeb.Size = new System.Drawing.Size(376, 23);
            this.chSelWeb.TabIndex = 56;
            this.chSelWeb.Text = "Sell all products on the Web";
            // 
            // chDispWeb
            // 
            this.chDispWeb.Checked = true;
            this.chDispWeb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chDispWeb.Location = new System.Drawing.Point(16, 64);
            this.chDispWeb.Name = "chDispWeb";
            this.chDispWeb.Size = new System.Drawing.Size(360, 23);
            this.chDispWeb.TabIndex = 55;
            this.chDispWeb.Text = "Display all products on the Web";
            // 
            // chOver
            // 
            this.chOver.Checked = true;
            this.chOver.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chOver.Location = new System.Drawing.Point(16, 24);
            this.chOver.Name = "chOver";
            this.chOver.Size = new System.Drawing.Size(376, 23);
            this.chOver.TabIndex = 54;
            this.chOver.Text = "Override existing products";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(8, 310);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(616, 16);
            this.label2.TabIndex = 56;
            this.label2.Text = "If you wish to overwrite existing products please tick \'Overwrite existing product" +
                "s\'.";
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(8, 272);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(616, 32);
            this.label1.TabIndex = 55;
            this.label1.Text = "If the results from the Data Assessment are not acceptable please click \'Previous" +
                "\' to reselect Product Catalogue Fields.";
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(10, 43);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(574, 16);
            this.lblResult.TabIndex = 53;
            this.lblResult.Text = "Important! Please review the results for your Data Assessment.";
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInfo.Location = new System.Drawing.Point(8, 256);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(616, 16);
            this.lblInfo.TabIndex = 52;
            this.lblInfo.Text = "If the results from the Data Assessment are acceptable, please click \'Next\' to c" +
                "omplete importing your products.";
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.pnlLictBorder);
            this.pnlList.DockPadding.Bottom = 10;
            this.pnlList.DockPadding.Left = 10;
            this.pnlList.DockPadding.Right = 10;
            this.pnlList.Location = new System.Drawing.Point(0, 64);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(650, 186);
            this.pnlList.TabIndex = 8;
            // 
            // pnlLictBorder
            // 
            this.pnlLictBorder.BackColor = System.Drawing.Color.FromArgb(((byte)(114)), ((byte)(152)), ((byte)(189)));
            this.pnlLictBorder.Controls.Add(this.listStat);
            this.pnlLictBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLictBorder.DockPadding.All = 1;
            this.pnlLictBorder.Location = new System.Drawing.Point(10, 0);
            this.pnlLictBorder.Name = "pnlLictBorder";
            this.pnlLictBorder.Size = new System.Drawing.Size(630, 176);
            this.pnlLictBorder.TabIndex = 0;
            // 
            // listStat
            // 
            this.listStat.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listStat.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listStat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listStat.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listStat.Location = new System.Drawing.Point(1, 1);
            this.listStat.Name = "listStat";
            this.listStat.Size = new System.Drawing.Size(628, 174);
            this.listStat.SmallImageList = this.imList;
            this.listStat.TabIndex = 0;
            this.listStat.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 1500;
            // 
            // imList
            // 
            this.imList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imList.ImageSize = new System.Drawing.Size(16, 16);
            this.imList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imList.ImageStream")));
            this.imList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlBtn
            // 
            this.pnlBtn.BackColor = System.Drawing.Color.FromArgb(((byte)(106)), ((byte)(134)), ((byte)(163)));
            this.pnlBtn.Controls.Add(this.btnPrev);
            this.pnlBtn.Controls.Add(this.btnCancel);
            this.pnlBtn.Controls.Add(this.btnNext);
            this.pnlBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtn.Location = new System.Drawing.Point(0, 530);
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.Size = new System.Drawing.Size(650, 40);
            this.pnlBtn.TabIndex = 7;
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPrev.Appearance = Janus.Windows.UI.Appearance.Flat;
            this.btnPrev.FlatBorderColor = System.Drawing.Color.FromArgb(((byte)(114)), ((byte)(152)), ((byte)(189)));
            this.btnPrev.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnPrev.Location = new System.Drawing.Point(364, 10);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(80, 20);
            this.btnPrev.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(244)), ((byte)(244)));
            this.btnPrev.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(223)), ((byte)(223)), ((byte)(223)));
            this.btnPrev.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.btnPrev.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(223)), ((byte)(223)), ((byte)(223)));
            this.btnPrev.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(244)), ((byte)(244)));
            this.btnPrev.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.btnPrev.TabIndex = 2;
            this.btnPrev.Text = "< Previous";
            this.btnPrev.UseThemes = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.Appearance = Janus.Windows.UI.Appearance.Flat;
            this.btnCancel.FlatBorderColor = System.Drawing.Color.FromArgb(((byte)(114)), ((byte)(152)), ((byte)(189)));
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.Location = new System.Drawing.Point(557, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 20);
            this.btnCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(244)), ((byte)(244)));
            this.btnCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(223)), ((byte)(223)), ((byte)(223)));
            this.btnCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.btnCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(223)), ((byte)(223)), ((byte)(223)));
            this.btnCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(244)), ((byte)(244)));
            this.btnCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseThemes = false;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNext.Appearance = Janus.Windows.UI.Appearance.Flat;
            this.btnNext.FlatBorderColor = System.Drawing.Color.FromArgb(((byte)(114)), ((byte)(152)), ((byte)(189)));
            this.btnNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNext.Location = new System.Drawing.Point(454, 10);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 20);
            this.btnNext.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(244)), ((byte)(244)));
            this.btnNext.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(223)), ((byte)(223)), ((byte)(223)));
            this.btnNext.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.btnNext.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(223)), ((byte)(223)), ((byte)(223)));
            this.btnNext.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(244)), ((byte)(244)));
            this.btnNext.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "Next >";
            this.btnNext.UseThemes = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((byte)(106)), ((byte)(134)), ((byte)(163)));
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((byte)(225)), ((byte)(231)), ((byte)(237)));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(650, 38);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Data Assessment";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ImportStatisticsPage
            // 
            this.Controls.Add(this.pnlBack);
            this.Name = "ImportStatisticsPage";
            this.Size = new System.Drawing.Size(650, 570);
            this.pnlBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbOptions)).EndInit();
            this.gbOptions.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            this.pnlLictBorder.ResumeLayout(false);
            this.pnlBtn.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// The setter needs a non-null array. It stores the array, clears listStat, and adds one
        /// row per string, using image 0 for every row except the last.
        /// </summary>
        public string[] Items
        {
            get { return items; }
            set 
            { 
                items = value;
                listStat.Items.Clear();
                for (int i = 0; i < value.Length; i++)
                {
                    int icoN = 0;
                    // With three strings, the icons come out as 0, 0, 1. A single string gets icon
                    // 1, and an empty array only clears the list.
                    if (i == value.Length -1)
                    {
                        icoN = 1;
                    }
                    listStat.Items.Add(value[i], icoN);
                }
            }
        }

        /// <summary>
        /// A plain flag with no side effects, exposed so BindControls can bind it.
        /// </summary>
        public bool HasError
        {
            get { return hasError; }
            set { hasError = value; }
        }
	}
}
