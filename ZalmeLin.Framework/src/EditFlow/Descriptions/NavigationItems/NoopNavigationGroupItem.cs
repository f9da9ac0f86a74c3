/*
 * A group item that does nothing when navigated and exposes its own child descriptions as Items,
 * so a pane can install them under it.
 */
using System.Windows.Forms;
using System.Collections;

using Janus.Windows.UI.CommandBars;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems
{
	public class NoopNavigationGroupItem: AbstractNavigationItem, INavigationGroupItem
	{
		#region NavigationGroupItem Members

		ArrayList items = null;
		/// <summary>
		/// Null until Initializing has run.
		/// </summary>
		public ICollection Items { get { return this.items; } }

		#endregion

		protected override void Initializing()
		{
			base.Initializing();
			this.items = new ArrayList();
			// The cast throws InvalidCastException if any child is not an INavigationItem.
			foreach (IControlItemDescription childDescription in this.Children)
				this.items.Add((INavigationItem)childDescription);
		}

		protected override bool PerformNavigate()
		{
			return true;
		}
	}
}
