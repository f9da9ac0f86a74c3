/*
 * Implements a concrete report editor that shows a DataTable in an on-form TunedGrid and also in a
 * separate innerGrid that is not added to Controls. Setting Data rebinds both grids. The print
 * hooks do nothing, so the base Print and PrintPreview complete without an exception.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using ZalmeLin.Framework;
using ZalmeLin.Framework.Gui;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.ReportManagement {
	public class ReportEditorPart : BaseReportEditorPart {
		private System.ComponentModel.IContainer components;
		protected TunedGrid tunedGrid1;
		private System.Windows.Forms.NotifyIcon notifyIcon1;

		private System.Data.DataTable dataTable = new System.Data.DataTable();
		/// <summary>
		/// innerGrid is never added to Controls here and is reached only through InnerGrid.
		/// </summary>
		private TunedGrid innerGrid = new TunedGrid();

		public ReportEditorPart() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// components owns notifyIcon1, so it is disposed along with this control.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {

			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportEditorPart));
			this.tunedGrid1 = new ZalmeLin.ProductManagement.TunedGrid();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.SuspendLayout();

			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			this.tunedGrid1.BackColor = System.Drawing.Color.White;
			this.tunedGrid1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.tunedGrid1.Location = new System.Drawing.Point(8, 128);
			this.tunedGrid1.Name = "tunedGrid1";
			this.tunedGrid1.SelectedRow = null;
			this.tunedGrid1.Size = new System.Drawing.Size(512, 80);
			this.tunedGrid1.TabIndex = 3;
			this.notifyIcon1.Icon = (System.Drawing.Icon)resources.GetObject("notifyIcon1.Icon");
			this.notifyIcon1.Text = "notifyIcon1";
			this.Controls.Add(this.tunedGrid1);
			this.Name = "ReportEditorPart";
			this.Size = new System.Drawing.Size(552, 384);
			this.ResumeLayout(false);
		}
		#endregion

		public System.Data.DataTable Data {
			get { return dataTable; }
			set {
				dataTable = value;

				// The layout is saved only when the visible grid is already bound, so the very
				// first assignment skips the save.
				if (tunedGrid1.Visible && tunedGrid1.grdData.DataSource != null) {
					ForceSaveLayout();
				}
				tunedGrid1.grdData.DataSource = value;
				// RetrieveStructure rebuilds the columns from the new table before the settings
				// and saved layout are applied to them.
				tunedGrid1.grdData.RetrieveStructure();
				ReadInitialGridSettings(tunedGrid1.grdData, this, true, false);
				ForceRestoreLayout();
				innerGrid.grdData.DataSource = value;
				innerGrid.grdData.RetrieveStructure();
				ReadInitialGridSettings(innerGrid.grdData, this, true, false);
				// Only innerGrid gets automatic column sizing; the visible grid keeps its restored
				// layout.
				innerGrid.grdData.AutoSizeColumns();

			}
		}

		protected override void BindControls() {
			// The property is bound by its name, so renaming Data means changing this string too.
			BindMember(this, "Data");
		}

		public TunedGrid InnerGrid {
			get { return innerGrid; }
		}

		/// <summary>
		/// This empty override keeps the base Print from ending in an InfoException.
		/// </summary>
		protected override void InternalPrint() {
			//no more actions are needed
		}

		public override void InternalPrintPriview() {
			//no more actions are needed
		}
	}
}
