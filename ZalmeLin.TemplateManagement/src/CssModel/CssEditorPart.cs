/*
 * Hosts the CSS editing screen. A tree lists the rule selectors of the bound Css, selecting one
 * shows that rule's style in a PropertyGrid, and the Sort button reorders the text box below. The
 * Css arrives through the CSS property, which BindControls ties to the task member of the same
 * name, and the arrow button is tied to the task's Apply. The tree stays empty until the "from
 * text" button fills it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalmeLin.Framework.EditFlow;



namespace ZalmeLin.TemplateManagement.CssModel
{
	public class CssEditorPart : UiPart
	{
		private System.Windows.Forms.TreeView tvStyleRules;
		private System.Windows.Forms.RichTextBox rtxtStyle;
		private System.Windows.Forms.Button btnFromText;
		private System.Windows.Forms.Button btnToText;
		private System.Windows.Forms.Panel pnlEditor;
		private System.Windows.Forms.Splitter splLeft;
		private System.Windows.Forms.PropertyGrid pgStyle;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button btnSort;
		private ZalmeLin.TemplateManagement.CssModel.Css css=null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        

		public CssEditorPart()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CssEditorPart));
			this.tvStyleRules = new System.Windows.Forms.TreeView();
			this.rtxtStyle = new System.Windows.Forms.RichTextBox();
			this.btnFromText = new System.Windows.Forms.Button();
			this.btnToText = new System.Windows.Forms.Button();
			this.pnlEditor = new System.Windows.Forms.Panel();
			this.pgStyle = new System.Windows.Forms.PropertyGrid();
			this.splLeft = new System.Windows.Forms.Splitter();
			this.button1 = new System.Windows.Forms.Button();
			this.btnSort = new System.Windows.Forms.Button();
			this.pnlEditor.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvStyleRules
			// 
			this.tvStyleRules.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvStyleRules.ImageIndex = -1;
			this.tvStyleRules.Location = new System.Drawing.Point(0, 0);
			this.tvStyleRules.Name = "tvStyleRules";
			this.tvStyleRules.SelectedImageIndex = -1;
			this.tvStyleRules.Size = new System.Drawing.Size(136, 192);
			this.tvStyleRules.TabIndex = 0;
			this.tvStyleRules.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvStyleRules_AfterSelect);
			// 
			// rtxtStyle
			// 
			this.rtxtStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.rtxtStyle.Location = new System.Drawing.Point(8, 248);
			this.rtxtStyle.Name = "rtxtStyle";
			this.rtxtStyle.Size = new System.Drawing.Size(512, 128);
			this.rtxtStyle.TabIndex = 2;
			this.rtxtStyle.Text = "";
			// 
			// btnFromText
			// 
			this.btnFromText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnFromText.Image = ((System.Drawing.Image)(resources.GetObject("btnFromText.Image")));
			this.btnFromText.Location = new System.Drawing.Point(232, 216);
			this.btnFromText.Name = "btnFromText";
			this.btnFromText.Size = new System.Drawing.Size(32, 23);
			this.btnFromText.TabIndex = 3;
			this.btnFromText.Click += new System.EventHandler(this.btnFromText_Click);
			// 
			// btnToText
			// 
			this.btnToText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnToText.Image = ((System.Drawing.Image)(resources.GetObject("btnToText.Image")));
			this.btnToText.Location = new System.Drawing.Point(272, 216);
			this.btnToText.Name = "btnToText";
			this.btnToText.Size = new System.Drawing.Size(32, 23);
			this.btnToText.TabIndex = 3;
			this.btnToText.Click += new System.EventHandler(this.btnToText_Click);
			// 
			// pnlEditor
			// 
			this.pnlEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlEditor.Controls.Add(this.pgStyle);
			this.pnlEditor.Controls.Add(this.splLeft);
			this.pnlEditor.Controls.Add(this.tvStyleRules);
			this.pnlEditor.Location = new System.Drawing.Point(8, 8);
			this.pnlEditor.Name = "pnlEditor";
			this.pnlEditor.Size = new System.Drawing.Size(512, 192);
			this.pnlEditor.TabIndex = 5;
			// 
			// pgStyle
			// 
			this.pgStyle.CommandsVisibleIfAvailable = true;
			this.pgStyle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgStyle.LargeButtons = false;
			this.pgStyle.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.pgStyle.Location = new System.Drawing.Point(139, 0);
			this.pgStyle.Name = "pgStyle";
			this.pgStyle.Size = new System.Drawing.Size(373, 192);
			this.pgStyle.TabIndex = 2;
			this.pgStyle.Text = "PropertyGrid";
			this.pgStyle.ViewBackColor = System.Drawing.SystemColors.Window;
			this.pgStyle.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// splLeft
			// 
			this.splLeft.Location = new System.Drawing.Point(136, 0);
			this.splLeft.Name = "splLeft";
			this.splLeft.Size = new System.Drawing.Size(3, 192);
			this.splLeft.TabIndex = 1;
			this.splLeft.TabStop = false;
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button1.Location = new System.Drawing.Point(368, 216);
			this.button1.Name = "button1";
			this.button1.TabIndex = 6;
			this.button1.Text = "Save result";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnSort
			// 
			this.btnSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSort.Location = new System.Drawing.Point(8, 216);
			this.btnSort.Name = "btnSort";
			this.btnSort.Size = new System.Drawing.Size(72, 23);
			this.btnSort.TabIndex = 3;
			this.btnSort.Text = "Sort";
			this.btnSort.Click += new System.EventHandler(this.btnSort_Click);
			// 
			// CssEditorPart
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.button1);
			this.Controls.Add(this.pnlEditor);
			this.Controls.Add(this.btnFromText);
			this.Controls.Add(this.rtxtStyle);
			this.Controls.Add(this.btnToText);
			this.Controls.Add(this.btnSort);
			this.Name = "CssEditorPart";
			this.Size = new System.Drawing.Size(528, 384);
			this.Load += new System.EventHandler(this.CssEditorPart_Load);
			this.pnlEditor.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls() 
		{
			base.BindControls ();
			// The member names match CssEditorTask's CSS property and Apply method.
			base.BindMember(this,"CSS","CSS");
			base.BindMember(btnToText,"Click","Apply");
		}

		private void btnFromText_Click(object sender, EventArgs e)
		{
			if( css==null )
			{
				return;
			}
			// The tree is rebuilt from scratch, with one node per rule in collection order.
			tvStyleRules.Nodes.Clear();
			foreach (CssRule cssRule in css.Rules) 
			{
				tvStyleRules.Nodes.Add(cssRule.SelectorText);
			}
		}

		private void btnToText_Click(object sender, EventArgs e)
		{
		}

		private void tvStyleRules_AfterSelect(object sender, TreeViewEventArgs e)
		{
			string nodeText=tvStyleRules.SelectedNode!=null?tvStyleRules.SelectedNode.Text:null;
			// The lookup ignores case and returns the first matching rule, so two rules with the
			// same selector both open the first one.
			pgStyle.SelectedObject=css.Rules[nodeText].Style;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
		}

		private void button1_Click(object sender, EventArgs e)
		{
		}

		private void CssEditorPart_Load(object sender, EventArgs e)
		{
		
		}

		private void btnSort_Click(object sender, System.EventArgs e)
		{
			TemplateManagementTest.CssModel.AttributeSorter sorter=new TemplateManagementTest.CssModel.AttributeSorter();
			// The whole text is replaced by the sorter's output.
			rtxtStyle.Text=sorter.Sort(rtxtStyle.Text);
		}

		public Css CSS
		{
			get { return css; }
			set { css = value; }
		}
	}
}
