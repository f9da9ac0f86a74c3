/*
 * Shows history items in a borderless list whenever the control becomes visible, and turns a click
 * into a step count for NavigateInHisotry. Subclasses choose which items come from the history
 * manager and which direction the steps go.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalmeLin.Framework.NavigationHistory
{
	/// <summary>
	/// Lists history items (nearest first) each time it is shown; choosing the n-th item moves n
	/// steps through the history.
	/// </summary>
	public abstract class HistoryDropDownMenu : UserControl
	{
		private ListBox lbxItems;
		private Container components = null;

		public HistoryDropDownMenu()
		{
			InitializeComponent();
		}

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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lbxItems = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// lbxItems
			// 
			this.lbxItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lbxItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbxItems.IntegralHeight = false;
			this.lbxItems.Name = "lbxItems";
			this.lbxItems.TabIndex = 0;
			this.lbxItems.Click += new System.EventHandler(this.lbxItems_Click);
			// 
			// HistoryDropDownMenu
			// 
			this.Controls.Add(this.lbxItems);
			this.Name = "HistoryDropDownMenu";
			this.Size = new System.Drawing.Size(280, 232);
			this.ResumeLayout(false);
		}
		#endregion

		protected NavigationHistoryManager Manager
		{
			get { return NavigationHistoryManager.GetInstance(); }
		}

		protected abstract IList HistoryItems { get; }

		protected abstract void NavigateInHisotry(int itemsCount);

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				// The list is cleared and refilled on each show, so it always reflects the history
				// as it is at that moment.
				lbxItems.Items.Clear();
				foreach (AbstractHistoryItem item in HistoryItems)
				{
					lbxItems.Items.Add(item);
				}
			}
		}

		private void lbxItems_Click(object sender, EventArgs e)
		{
			if (lbxItems.SelectedIndex >= 0)
			{
				// Row 0 is the nearest place, one step away, so clicking the row at index 1 asks
				// for 2 steps.
				NavigateInHisotry(lbxItems.SelectedIndex + 1);
			}
		}
	}
}
