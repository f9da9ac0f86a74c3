/*
 * Shows one check box per visible grid column so the user can choose which columns to print, and
 * records each choice in a table keyed by column index. Setting ColumnCollection rebuilds both the
 * check boxes and the table. Toggling a box updates the table and disables the last checked box so
 * it can't be unchecked. MakeVisibility then writes the recorded choices back onto a column
 * collection.
 */
namespace ZalmeLin.ReportManagement
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;


	using Janus.Windows.EditControls;
	using Janus.Windows.GridEX;

	public class ColumnSwitch : System.Windows.Forms.UserControl 
	{
		private System.Windows.Forms.Label lblCaptionR;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.Container components = null;
        
		/// <summary>
		/// Maps a visible column's Index to whether it is checked. Only visible columns get an
		/// entry, and each starts as true.
		/// </summary>
		private Hashtable columns = new Hashtable();
		private string notDisabledColumn = string.Empty;
        
		public ColumnSwitch()
		{
			InitializeComponent();
		}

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
        
		private void InitializeComponent()
		{
			this.lblCaptionR = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// lblCaptionR
			// 
			this.lblCaptionR.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.lblCaptionR.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCaptionR.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblCaptionR.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
			this.lblCaptionR.Location = new System.Drawing.Point(0, 0);
			this.lblCaptionR.Name = "lblCaptionR";
			this.lblCaptionR.Size = new System.Drawing.Size(288, 20);
			this.lblCaptionR.TabIndex = 1;
			this.lblCaptionR.Text = " Columns for printing";
			this.lblCaptionR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.All = 5;
			this.panel1.Location = new System.Drawing.Point(0, 20);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(288, 340);
			this.panel1.TabIndex = 2;
			// 
			// ColumnSwitch
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblCaptionR);
			this.Name = "ColumnSwitch";
			this.Size = new System.Drawing.Size(288, 360);
			this.ResumeLayout(false);
		}

		public GridEXColumnCollection ColumnCollection
		{
			set
			{
				if (value != null) 
				{
					// Clearing first matters because AddHash uses Hashtable.Add, which throws on a
					// duplicate index if entries from an earlier collection remain.
					columns.Clear();
					CreateCheckList(value);
				}
			}
		}

		private void CreateCheckList(GridEXColumnCollection clmns)
		{
			// Disposes from last to first, so the indexes still to be visited stay valid as each
			// disposed control leaves the collection.
			for (int j = panel1.Controls.Count - 1; j >= 0; j--)
				panel1.Controls[j].Dispose();
			panel1.Controls.Clear();
            
			// Columns are walked in reverse because each box docks to Top, and the box added last
			// sits highest, so the first column ends up at the top.
			for(int i = clmns.Count - 1; i >= 0; i--) 
			{
				GridEXColumn clm = clmns[i];
				AddHash(clm);
				AddCheckBox(clm);
			}
			// Controls[0] is the first box added, so it is the one placed lowest. Height becomes
			// its Bottom plus one more box height: a Bottom of 100 with 20-pixel boxes gives 120.
			if (panel1.Controls.Count > 0)
				Size = new Size(Width, panel1.Controls[0].Bottom +
					panel1.Controls[0].Height);
		}

		private void AddHash(GridEXColumn clm)
		{
			if (!clm.Visible)
				return;
			
			columns.Add(clm.Index, true);
		}

		private void AddCheckBox(GridEXColumn clm)
		{
			if (!clm.Visible)
				return;

			UICheckBox checkBox = new UICheckBox();
			checkBox.ShowFocusRectangle = true;
			checkBox.Size = new Size(350, checkBox.Size.Height);
			checkBox.Checked = true;
			checkBox.Text = clm.Caption;
			if (checkBox.Text.IndexOf(Environment.NewLine) != -1)
			{
				// Keeps only the first line of a multi-line caption and drops its trailing
				// carriage return, so "Unit\r\nprice" becomes "Unit".
				checkBox.Text = checkBox.Text.Split('\n')[0].TrimEnd('\r');
			}
			checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			// The column index in Tag is the key chBox_CheckedChanged uses to update the table.
			checkBox.Tag = clm.Index;
			checkBox.CheckedChanged += new EventHandler(chBox_CheckedChanged);
			panel1.Controls.Add(checkBox);
		}

		private void chBox_CheckedChanged(object sender, EventArgs e)
		{
			UICheckBox chBox = (UICheckBox) sender;
			columns[(int)chBox.Tag] = chBox.Checked;
			ArrayList chBoxesCollection = new ArrayList();
			// Counts the boxes still checked after each change. If exactly one remains, it is
			// disabled so the selection can't become empty; two or more re-enables them all.
			foreach (UICheckBox ch in panel1.Controls)
			{
				if (ch.Checked)
                {
					chBoxesCollection.Add(ch);
				}
			}
			if (chBoxesCollection.Count == 1)
			{
				((UICheckBox)chBoxesCollection[0]).Enabled = false;
			}
			if (chBoxesCollection.Count > 1)
			{
				foreach (UICheckBox ch in chBoxesCollection)
				{
					ch.Enabled = true;
				}
			}
		}

		public void MakeVisibility(GridEXColumnCollection clmns)
		{
			foreach (int key in columns.Keys)
			{
				// Indexes clmns by the stored column index, so the collection passed here must
				// have the same column order as the one given to ColumnCollection.
				clmns[key].Visible = (bool)columns[key];
			}
		}

		public string NotDisabledColumn
		{
			get
			{
				return this.notDisabledColumn;
			}
			set
			{
				this.notDisabledColumn = value;
			}
		}
	}
}
