/*
 * Strip control that shows the title of one tip from a provider's collection as a link, with
 * previous and next buttons that cycle through the tips and wrap at both ends. Clicking the link
 * or using the Ctrl+H command opens a separate scrollable tip form, whose own next and previous
 * buttons drive the same index. The part hides itself whenever there is no current tip. Each time
 * the provider raises TipsChanged, it reloads the tips and resets to the first one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;

using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EntityFlow;


namespace ZalmeLin.Framework.EditFlow.TaskTips
{
	/// <summary>
	/// Summary description for TaskTipPart.
	/// </summary>
	public class TaskTipPart : UiPart
	{
		private System.Windows.Forms.ImageList imList;
		private System.ComponentModel.IContainer components;
		private LinkLabelEx lblText;
		private System.Windows.Forms.Panel pnlBtn;
		/// <summary>
		/// Number of pixels the title label is raised above the buttons' top edge.
		/// </summary>
		private static readonly int TooltipTitleHeightCorrection = 2;

		private ImageButton btnPrev;
		private ImageButton btnNext;
		private ITaskTipCollection tips = null;
		/// <summary>
		/// Created with the part and disposed in Dispose. Its NextClick and PreviousClick events
		/// move the same current-tip index as the strip's buttons.
		/// </summary>
		private ScrollableTipForm tipForm = new ScrollableTipForm();

		private int currentTipIndex = 0;
		private Janus.Windows.UI.CommandBars.UICommandManager cndMgr;
		private Janus.Windows.UI.CommandBars.UICommand cmdShowTip;

		public TaskTipPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			tipForm.NextClick += new EventHandler(Tip_NextClick);
			tipForm.PreviousClick += new EventHandler(Tip_PreviousClick);

			UpdateTipsByProvider();	
		}

		private ITaskTipsProvider tipsProvider = null;
		/// <summary>
		/// Moves the TipsChanged subscription from the old provider to the new one, then reloads
		/// the tips. Setting null clears the tips and hides the part.
		/// </summary>
		public ITaskTipsProvider TipsProvider 
		{
			get 
			{
				return tipsProvider;
			}
			set 
			{
				if(tipsProvider != null)
				{
					tipsProvider.TipsChanged -= new EventHandler(tipsProvider_TipsChanged);
				}

				tipsProvider = value;

				if(tipsProvider != null)
				{
					tipsProvider.TipsChanged += new EventHandler(tipsProvider_TipsChanged);
				}

				UpdateTipsByProvider();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(tipsProvider != null)
				{
					tipsProvider.TipsChanged -= new EventHandler(tipsProvider_TipsChanged);
				}
				if(tipForm != null)
				{
					tipForm.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TaskTipPart));
			this.imList = new System.Windows.Forms.ImageList(this.components);
			this.lblText = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.pnlBtn = new System.Windows.Forms.Panel();
			this.btnPrev = new ImageButton();
			this.btnNext = new ImageButton();
			this.cndMgr = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.cmdShowTip = new Janus.Windows.UI.CommandBars.UICommand("showTip");
			this.pnlBtn.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cndMgr)).BeginInit();
			this.SuspendLayout();
			// 
			// imList
			// 
			this.imList.ImageSize = new System.Drawing.Size(16, 16);
			this.imList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblText
			// 
			this.lblText.ActiveLinkColor = System.Drawing.Color.Red;
			this.lblText.AutoSize = true;
			this.lblText.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(140)), ((System.Byte)(127)));
			this.lblText.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblText.Focusable = false;
			this.lblText.Image = ((System.Drawing.Image)(resources.GetObject("lblText.Image")));
			this.lblText.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.lblText.ImageSize = new System.Drawing.Size(16, 16);
			this.lblText.ImageTextSpacing = 3;
			this.lblText.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.lblText.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lblText.LinkColor = System.Drawing.Color.White;
			this.lblText.LinkText = "";
			this.lblText.Location = new System.Drawing.Point(445, 0);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(19, 17);
			this.lblText.TabIndex = 3;
			this.lblText.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.lblText.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.lblText.SizeChanged += new EventHandler(lblText_SizeChanged);
			this.lblText.LinkClicked += new LinkLabelLinkClickedEventHandler(lblText_LinkClicked);
			// 
			// pnlBtn
			// 
			this.pnlBtn.Controls.Add(this.btnPrev);
			this.pnlBtn.Controls.Add(this.btnNext);
			this.pnlBtn.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlBtn.Location = new System.Drawing.Point(464, 0);
			this.pnlBtn.Name = "pnlBtn";
			this.pnlBtn.Size = new System.Drawing.Size(48, 23);
			this.pnlBtn.TabIndex = 4;
			this.pnlBtn.SizeChanged += new EventHandler(pnlBtn_SizeChanged);
			// 
			// btnPrev
			// 
			this.btnPrev.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnPrev.Location = new System.Drawing.Point(8, 8);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnPrev.PressedImage")));
			this.btnPrev.Size = new System.Drawing.Size(12, 12);
			this.btnPrev.StateImage = ((System.Drawing.Image)(resources.GetObject("btnPrev.StateImage")));
			this.btnPrev.TabIndex = 9;
			this.btnPrev.TabStop = false;
			this.btnPrev.Click += new EventHandler(Tip_PreviousClick);
			// 
			// btnNext
			// 
			this.btnNext.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnNext.Location = new System.Drawing.Point(24, 8);
			this.btnNext.Name = "btnNext";
			this.btnNext.PressedImage = ((System.Drawing.Image)(resources.GetObject("btnNext.PressedImage")));
			this.btnNext.Size = new System.Drawing.Size(12, 12);
			this.btnNext.StateImage = ((System.Drawing.Image)(resources.GetObject("btnNext.StateImage")));
			this.btnNext.TabIndex = 10;
			this.btnNext.TabStop = false;
			this.btnNext.Click += new EventHandler(Tip_NextClick);
			// 
			// cndMgr
			// 
			this.cndMgr.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																						   this.cmdShowTip});
			this.cndMgr.ContainerControl = this;
			this.cndMgr.Id = new System.Guid("424392da-d125-450e-bda8-b1e412ef6408");
			// 
			// cmdShowTip
			// 
			this.cmdShowTip.Key = "showTip";
			this.cmdShowTip.Name = "cmdShowTip";
			this.cmdShowTip.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
			this.cmdShowTip.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.cmdShowTip_Click);
			// 
			// TaskTipPart
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(39)), ((System.Byte)(84)), ((System.Byte)(129)));
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.pnlBtn);
			this.Name = "TaskTipPart";
			this.Size = new System.Drawing.Size(512, 23);
			this.pnlBtn.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cndMgr)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Keeps the label just left of the button panel. With width 512, panel width 48 and label
		/// width 19, x is 445; y is the buttons' top (8) minus the correction, giving 6.
		/// </summary>
		private void lblText_SizeChanged(object sender, System.EventArgs e)
		{
			this.lblText.Location = 
				new System.Drawing.Point(
				this.Width - this.pnlBtn.Width - this.lblText.Width,
				this.btnPrev.Location.Y - TooltipTitleHeightCorrection);
		}

		public int CurrentTipIndex
		{
			get	
			{
				return currentTipIndex;
			}
			// Wraps out-of-range values: with 3 tips, 3 becomes 0 and -1 becomes 2. With no
			// collection the index becomes -1. The equality check compares the raw value before
			// wrapping, so re-setting the current index does nothing.
			set
			{
				if(currentTipIndex == value) return;

				currentTipIndex = value;

				if(tips == null)
				{
					currentTipIndex = -1;
				}
				else
				{
					if(currentTipIndex > tips.Count - 1)
					{
						currentTipIndex = 0;
					}

					if(currentTipIndex < 0)
					{
						currentTipIndex = tips.Count - 1;
					}
				}

				CurrentTipChanged();
			}
		}

		protected void CurrentTipChanged()
		{
			if(CurrentTip != null)
			{
				tipForm.TaskTip = CurrentTip;
				this.lblText.LinkText = CurrentTip.Title;

				Visible = true;
			}
			else
			{
				Visible = false;
			}
		}

		/// <summary>
		/// Null when there is no collection or it is empty; CurrentTipChanged then hides the part.
		/// </summary>
		public ITaskTip CurrentTip
		{
			get	
			{
				if(tips == null || tips.Count == 0) return null;

				return tips[CurrentTipIndex];
			}
		}
		
		private void Tip_NextClick(object sender, EventArgs e)
		{
			CurrentTipIndex ++;
		}
		
		private void Tip_PreviousClick(object sender, EventArgs e)
		{
			CurrentTipIndex --;
		}
		
		private void lblText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ShowTip();
		}
		
		/// <summary>
		/// Passes the label's LastActiveControl to the tip form's ControlActiveAfterClosing before
		/// showing the form.
		/// </summary>
		private void ShowTip()
		{
			tipForm.ControlActiveAfterClosing = lblText.LastActiveControl;
			tipForm.Visible = true;
			tipForm.Show();
		}
		
		/// <summary>
		/// Centres both buttons vertically in the panel. With panel height 23 and button height 12,
		/// y is 23/2 - 12/2 = 11 - 6 = 5 in integer division.
		/// </summary>
		private void pnlBtn_SizeChanged(object sender, System.EventArgs e)
		{
			this.btnNext.Location = new System.Drawing.Point(this.btnNext.Location.X, this.pnlBtn.Height / 2 - this.btnNext.Height / 2);
			this.btnPrev.Location = new System.Drawing.Point(this.btnPrev.Location.X, this.pnlBtn.Height / 2 - this.btnPrev.Height / 2);
		}

		protected override void BindControls()
		{
			base.BindControls ();

			BindMember(this, "TipsProvider");
		}

		/// <summary>
		/// Adds itself to the place and sizes the place to match; OnSizeChanged keeps the two sizes
		/// in step while the part is placed.
		/// </summary>
		protected override void LoadInPlace ()
		{
			Place.Controls.Add(this);
			Place.Size = this.Size;
		}
		
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			
			if(IsPlaced)
			{
				Place.Size = this.Size;
			}
		}		
		
		private void tipsProvider_TipsChanged(object sender, EventArgs e)
		{
			UpdateTipsByProvider(); 
		}
		
		/// <summary>
		/// Called from the constructor, the provider setter and TipsChanged. It writes the index
		/// field directly, bypassing the wrap logic in CurrentTipIndex, then refreshes the label
		/// and visibility.
		/// </summary>
		private void UpdateTipsByProvider()
		{
			if(tipsProvider != null)
			{
				tips = tipsProvider.Tips;
			}
			else
			{
				tips = null;
			}

			currentTipIndex = 0;
			CurrentTipChanged();
		}
		
		private void cmdShowTip_Click(object sender, CommandEventArgs e)
		{
			ShowTip();			
		}
	}
}
