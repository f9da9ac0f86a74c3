/*
 * Mirrors an action of the owner task as a navigation item. Initializing looks the action up by
 * ActionKey and copies its text, enabled and visible state on every PropertyChanged. Navigating
 * executes the action, and the out-of-date state is delegated to the action while it is bound.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Janus.Windows.UI.CommandBars;
using Janus.Windows.CalendarCombo;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems
{
	public class ActionNavigationItem: AbstractNavigationItem, IActionNavigationItem
	{
		string actionKey;
		string defaultText = string.Empty;

		#region ActionKey Property
		public string ActionKey
		{
			get { return this.actionKey;}
			set { this.actionKey = value;}
		}
		#endregion
		#region Action Property
		IAction action = null;

		protected override void Initializing()
		{
			base.Initializing();
			// Captured before the action overwrites Text, so it can be restored on DeInitializing
			// and used whenever the action text is empty.
			this.defaultText = this.Text;
			this.action = this.OwnerTask.RequireAction(this.actionKey);
			this.action.PropertyChanged += new PropertyChangedEventHandler(action_PropertyChanged);
			// Applies the action's current state at once; the handler ignores both arguments, so
			// nulls are accepted.
			this.action_PropertyChanged(null, null);
		}

		protected override void DeInitializing()
		{
			base.DeInitializing();
			this.action.PropertyChanged -= new PropertyChangedEventHandler(action_PropertyChanged);
			this.action = null;
			this.Text = this.defaultText;
		}
		/// <summary>
		/// Throws outside the window between Initializing and DeInitializing.
		/// </summary>
		public IAction Action { get { if (this.action == null) throw new NullReferenceException(String.Concat("Action is null. key \"", this.ActionKey, "\", Task \"", this.OwnerTask, "\"")); return this.action; } }
		#endregion

		protected override bool PerformNavigate()
		{
			this.Action.Execute();
			return true;
		}
		
		public override bool CanNavigate()
		{
			// Returns true even when the action is disabled.
			return true;
		}

		private void action_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// An empty action text falls back to the text the item had before binding.
			this.Text = (StringUtils.IsEmpty(this.action.Text) ? this.defaultText : this.action.Text);
			this.Enabled = this.action.Enabled;
			this.Visible = this.action.Visible;
		}

		protected override void AfterOutOfDate()
		{
			base.AfterOutOfDate();
			// Skipped when the action is unbound, because only the base out-of-date handling
			// applies then.
			if (this.action != null)
				this.action.CheckOutOfDate();
		}

		public override bool IsOutOfDate
		{ 
			get 
			{ 
				// Before Initializing or after DeInitializing, the base state is reported instead.
				if (this.action == null) 
					return base.IsOutOfDate; 
				
				return this.action.IsOutOfDate; 
			} 
		}
	}
}
