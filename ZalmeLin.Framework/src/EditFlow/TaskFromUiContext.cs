/*
 * A task UI context for the dialog window: a TaskUiContext subclass whose designer code docks one
 * panel to fill the control. TaskForm docks it, listens for its Installed event and applies
 * PrefferedSize as its client size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NLog;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Components.LookAndFeel;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for TaskFromUiContext.
	/// </summary>
	public class TaskFromUiContext : TaskUiContext
	{
		private System.Windows.Forms.Panel pnlMain;
		private System.ComponentModel.Container components = null;

		static string controlText;
		static Size controlSize;

		bool targetUiRegistered = false;

		/// <summary>
		/// Starts as Size.Empty; TaskForm passes it straight to ClientSize.
		/// </summary>
		private Size prefferedSize = Size.Empty;

		public TaskFromUiContext()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.pnlMain = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(336, 150);
			this.pnlMain.TabIndex = 5;
			// 
			// TaskFromUiContext
			// 
			this.Controls.Add(this.pnlMain);
			this.Name = "TaskFromUiContext";
			this.Size = new System.Drawing.Size(336, 150);
			this.ResumeLayout(false);

		}
		#endregion

		public Size PrefferedSize 
		{
			get 
			{
				return prefferedSize;
			}
		}

		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis();
			this.RegistryTargetUi(TaskUiPartName.Center, this.pnlMain);
		}

		/// <summary>
		/// The window takes the size the main part has before it is docked into the panel.
		/// </summary>
		protected override void OnInstalling(EventArgs e)
		{
			IUiPart mainPart = TaskUi.Parts.MainPart;
			if (mainPart != null)
			{
				prefferedSize = mainPart.Control.Size;
			}
			base.OnInstalling(e);
		}
	}
}
