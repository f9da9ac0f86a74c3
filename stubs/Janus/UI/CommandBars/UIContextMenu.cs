// Stand-in for Janus.Windows.UI.CommandBars.UIContextMenu (commercial library, not available): a
// context menu strip built from its commands when it opens, after its Popup event has let the
// code update them.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
	public class UIContextMenu : Component, ISupportInitialize
	{
		private UICommandCollection commands;
		private ContextMenuStrip strip;

		public event EventHandler Popup;
		public event CommandEventHandler CommandClick;

		public UIContextMenu()
		{
			commands = new UICommandCollection(this);
		}

		#region Properties

		public UICommandCollection Commands
		{
			get { return commands; }
		}

		private UICommandManager commandManager;

		public UICommandManager CommandManager
		{
			get { return commandManager; }
			set { commandManager = value; }
		}

		private string key;

		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		/// <summary>The strip that shows the menu; it fills itself from the commands when it opens.</summary>
		internal ContextMenuStrip Strip
		{
			get
			{
				if (strip == null)
				{
					strip = new ContextMenuStrip();
					strip.Items.Add(new ToolStripSeparator());
					strip.Opening += new CancelEventHandler(strip_Opening);
				}
				return strip;
			}
		}

		#endregion

		#region Methods

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>Shows the menu over the control at the mouse position.</summary>
		public void Show(Control control)
		{
			Strip.Show(control, control.PointToClient(Cursor.Position));
		}

		private void strip_Opening(object sender, CancelEventArgs e)
		{
			OnPopup(EventArgs.Empty);
			strip.Items.Clear();
			foreach (UICommand command in commands)
			{
				strip.Items.Add(command.CreateItem(true));
			}
			e.Cancel = false;
		}

		protected virtual void OnPopup(EventArgs e)
		{
			if (Popup != null)
			{
				Popup(this, e);
			}
		}

		internal void OnCommandClick(CommandEventArgs e)
		{
			if (CommandClick != null)
			{
				CommandClick(this, e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && strip != null)
			{
				strip.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
