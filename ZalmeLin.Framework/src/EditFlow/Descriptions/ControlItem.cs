/*
 * Describes a menu or navigation item as a tree node with text, image, shortcut, visibility and
 * enabled state, children and a parent. Changes to Text, Enabled and Visible raise PropertyChanged
 * with the new and old values, and only when the value differs. OutOfDate marks an item that is
 * not yet accessible, and CheckOutOfDate runs the AfterOutOfDate refresh once it becomes
 * accessible. Dispose tears down handlers, any custom control and the whole child subtree.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System;
using ZalmeLin.Framework.EntityFlow;
using Janus.Windows.UI.CommandBars;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.Framework.EditFlow.Descriptions
{
	public class ControlItem: EntityObject, IControlItemDescription
	{
		string text = string.Empty;
		int imageIndex = -1;
		string toolTipText = string.Empty;
		/// <summary>
		/// Each instance starts with a key from KeyService, which the setter may replace.
		/// </summary>
		string key = KeyService.GenerateKey();
		bool container = false;
		bool visible = true;
		bool enabled = true;
		string descriptionText = string.Empty;
		ControlItemCollection children;
		IControlItemDescription parent;
		string shortcut = string.Empty;
		bool isOutOfDate = false;


		public ControlItem()
		{
			// Created in the constructor rather than at the field so that it can be handed this
			// item.
			children = new ControlItemCollection(this);
		}
		[PartOfCompositeEntity()]
		public IControlItemDescriptionCollection Children
		{
			get
			{
				return children;
			}
		}
		[DefaultValue(true)]
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				if(enabled == value)
				{
					return;
				}
				bool oldValue = enabled;
				enabled = value;
				NotifyPropertyChanged(ControlItemProperty.Enabled, enabled, oldValue);
			}
		}
		[DefaultValue("")]
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				if(text == value)
				{
					return;
				}
				string oldValue = text;
				text = value;
				NotifyPropertyChanged(ControlItemProperty.Text, text, oldValue);
			}
		}
		[DefaultValue("")]
		public string DescriptionText
		{
			get
			{
				return descriptionText;
			}
			set
			{
				descriptionText = value;
			}
		}
		[DefaultValue(-1)]
		public int ImageIndex
		{
			get
			{
				return imageIndex;
			}
			set
			{
				imageIndex = value;
			}
		}
		[DefaultValue("")]
		public string ToolTipText
		{
			get
			{
				return toolTipText;
			}
			set
			{
				toolTipText = value;
			}
		}
		[ParentEntity()]
		public IControlItemDescription Parent
		{
			get
			{
				return parent;
			}
			set
			{
				parent = value;
			}
		}
		#region  IControlItemDescription Members
		public string Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}
		/// <summary>
		/// Pre-order walk: the handler sees this item before its children. The first false from the
		/// handler stops the whole walk and is passed up to the caller.
		/// </summary>
		public bool Traverse(IControlItemDescriptionHandler itemDescriptionHandler)
		{
			if(!itemDescriptionHandler.Handle(this))
			{
				return false;
			}
			foreach(ControlItem childItemDescriprion in this.children)
			{
				if(!childItemDescriprion.Traverse(itemDescriptionHandler))
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Counts parents up to the root; a child of a child of a root is at level 2.
		/// </summary>
		public int Level
		{
			get
			{
				if(Parent == null)
				{
					return 0;
				}
				else
				{
					return Parent.Level + 1;
				}
			}
		}
		[DefaultValue(false)]
		public bool Container
		{
			get
			{
				return container;
			}
			set
			{
				container = value;
			}
		}
		[DefaultValue(true)]
		public virtual bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				if(visible == value)
				{
					return;
				}
				bool oldValue = visible;
				visible = value;
				NotifyPropertyChanged(ControlItemProperty.Visible, visible, oldValue);
			}
		}
		public virtual CommandType CommandType
		{
			get
			{
				return CommandType.Command;
			}
		}
		#endregion
		[DefaultValue("")]
		public string Shortcut
		{
			get
			{
				return shortcut;
			}
			set
			{
				shortcut = value;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if(PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}
		protected void NotifyPropertyChanged(ControlItemProperty propertyName, object newValue, object oldValue)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName, newValue, oldValue));
		}

		/// <summary>
		/// The base IsAccesibleForUser is always false, so a plain item only records the flag here.
		/// Subclasses that report access run AfterOutOfDate at once.
		/// </summary>
		protected void OutOfDate()
		{
			if(IsAccesibleForUser)
			{
				AfterOutOfDate();
			}
			else
			{
				isOutOfDate = true;
			}
		}
		protected virtual void AfterOutOfDate()
		{
		}
		public virtual Control CustomControl
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// Detaches listeners, disposes the custom control and every child, then empties the list
		/// so the item holds no references to its subtree.
		/// </summary>
		public virtual void Dispose()
		{
			PropertyChanged = null;
			if(CustomControl != null)
			{
				CustomControl.Dispose();
			}
			foreach(IControlItemDescription child in Children)
			{
				child.Dispose();
			}
			children.Clear();
			GC.SuppressFinalize(this);
		}
		virtual public bool IsAccesibleForUser
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// The flag is cleared before AfterOutOfDate runs, so a single OutOfDate leads to at most
		/// one deferred refresh.
		/// </summary>
		public void CheckOutOfDate()
		{
			if(IsOutOfDate && IsAccesibleForUser)
			{
				isOutOfDate = false;
				AfterOutOfDate();
			}
		}
		virtual public bool IsOutOfDate
		{
			get
			{
				return isOutOfDate;
			}
		}
	}
}
