/*
 * Provides an editor base that owns a print preview dialog and exposes Print and PrintPreview as
 * wrappers around two virtual hooks. Any exception from a hook is rethrown as an InfoException
 * with the "#printer_not_vailable" key. The base hooks throw NotSupportedException, so derived
 * editors must override them for printing to do anything.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.ReportManagement {
	public class BaseReportEditorPart : BaseEditor, IReportEditor {
		private System.ComponentModel.IContainer components;

		private PrintPreviewDialog dlg;

		public BaseReportEditorPart() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// This must follow InitializeComponent, which creates dlg. The dialog is then sized
			// 100 pixels smaller than the primary monitor in each direction; for example,
			// 1920x1080 gives 1820x980.
			dlg.StartPosition = FormStartPosition.CenterScreen;
			System.Drawing.Size sz = SystemInformation.PrimaryMonitorSize;
			dlg.Size = new System.Drawing.Size(sz.Width-100, sz.Height-100);
			ResourceManager resources = new ResourceManager(typeof(ReportEditorPart));       
			// This replaces the icon set in InitializeComponent with the "notifyIcon1.Icon"
			// resource of ReportEditorPart.
			dlg.Icon = ((System.Drawing.Icon) (resources.GetObject("notifyIcon1.Icon")));
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {

			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportEditorPart));
			this.dlg = new System.Windows.Forms.PrintPreviewDialog();
			this.SuspendLayout();

			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			dlg.AutoScrollMargin = new System.Drawing.Size(0, 0);
			dlg.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			dlg.ClientSize = new System.Drawing.Size(400, 300);
			dlg.Enabled = true;
			dlg.Icon = ((System.Drawing.Icon)(resources.GetObject("dlg.Icon")));
			dlg.Location = new System.Drawing.Point(129, 22);
			dlg.MinimumSize = new System.Drawing.Size(375, 250);
			dlg.Name = "dlg";
			dlg.TransparencyKey = System.Drawing.Color.Empty;
			dlg.Visible = false;
			this.ResumeLayout(false);
		}
		#endregion
		public PrintPreviewDialog PrintPreviewDialog {
			get {
				return dlg;
			}
		}

		/// <summary>
		/// The catch-all also converts the base hook's NotSupportedException, so callers only ever
		/// see InfoException.
		/// </summary>
		public void Print() {
			try {
				InternalPrint();
			} catch {
				throw new InfoException("#printer_not_vailable");
			}
		}

		public void PrintPreview() {
			try {
				InternalPrintPriview();
			} catch {
				{
					throw new InfoException("#printer_not_vailable");
				}
			}
		}

		protected virtual void InternalPrint() {
			throw new NotSupportedException("Override this method in derivative class.");
		}

		public virtual void InternalPrintPriview() {
			throw new NotSupportedException("Override this method in derivative class.");
		}
	}
}
