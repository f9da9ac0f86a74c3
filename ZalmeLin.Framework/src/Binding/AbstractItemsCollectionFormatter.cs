/*
 * Links model objects to the items a list control shows. In collection mode it keeps two hash
 * tables, model to view and view to model, so each model keeps one displayed item and each item
 * leads back to its model. Format and Parse fill these tables as items are met, and derived
 * classes do the actual conversion in FormatItem and ParseItem. Clear, InsertModelItem,
 * UpdateModelItem and RemoveModelItem change both the tables and the control's list. They reach
 * that list through the collection property given to BeginUpdate, so they belong between
 * BeginUpdate and EndUpdate.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NLog;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Binding
{
	/// <summary>
	/// Base formatter for controls that show a collection of model items.
	/// </summary>
	public abstract class AbstractItemsCollectionFormatter : AbstractViewFormatter, IItemsCollectionFormatter
	{
		#region class logger

		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(AbstractItemsCollectionFormatter));

		#endregion

		/// <summary>
		/// When true, Clear adds NotSelectedItemValue back as the last item after emptying the
		/// list.
		/// </summary>
		private bool hasNotSelectedItem;
		private object notSelectedItemValue;

		/// <summary>
		/// Kept in step with viewToModel: each pair is added, removed or overwritten in both.
		/// Hashtable keys use the objects' Equals and GetHashCode, so equal models share one entry.
		/// </summary>
		private Hashtable modelToView = new Hashtable();
		private Hashtable viewToModel = new Hashtable();


		/// <summary>
		/// Set to true to enable items collection mode.
		/// </summary>
		private bool collectionMode = false;
		/// <summary>
		/// A control whose collection property is being updated.
		/// </summary>
		private IComponent currentControl = null;
		/// <summary>
		/// The list the item methods edit, cast to IList on each use; it is set only between
		/// BeginUpdate and EndUpdate.
		/// </summary>
		private object collectionProperty = null;
		private bool isBatchUpdate = false;


		/// <summary>
		/// Builds the displayed item for one model; in collection mode Format calls it only when
		/// the model has no cached view yet.
		/// </summary>
		protected abstract object FormatItem(object model);

		/// <summary>
		/// Abstract, protected method.
		/// To be overriden in derived class.
		/// Parses a control's item from userinterface
		/// and returns the ojbect model associated with that item.
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		protected abstract object ParseItem(object model);

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="collectionMode">Collection mode.</param>
		public AbstractItemsCollectionFormatter(bool collectionMode)
			: this(new ControlRender(), collectionMode)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="controlRender">Control value render.</param>
		/// <param name="collectionMode">Collection mode.</param>
		public AbstractItemsCollectionFormatter(IControlRender controlRender, bool collectionMode)
			: base(controlRender)
		{
			// Fixed for the instance's lifetime: in collection mode Format and Parse go through
			// the hash tables, otherwise they convert afresh on every call.
			this.collectionMode = collectionMode;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="controlRender">Control value render.</param>
		public AbstractItemsCollectionFormatter(IControlRender controlRender)
			: this(controlRender, false)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public AbstractItemsCollectionFormatter()
			: this(false)
		{
		}

		/// <summary>
		/// A control whose collection property is being updated.
		/// </summary>
		protected IComponent CurrentControl
		{
			get { return currentControl; }
		}

		/// <summary>
		/// The collection property being updated.
		/// </summary>
		protected object CollectionProperty
		{
			get { return collectionProperty; }
		}

		/// <summary>
		/// Whether a control's collection property is being
		/// updated.
		/// </summary>
		protected bool IsDoingUpdate
		{
			get { return currentControl != null; }
		}

		#region IViewFormatter Members

		/// <summary>
		/// <para>Formats the value of object property for a control.</para>
		/// <para>
		/// For example:
		/// <code>
		/// public class ObjectToForeColorStringFormatter : IViewFormatter
		/// {
		/// 	public object Format(object model)
		/// 	{
		/// 		object forecolor = ObjectHelper.GetPropertyValue(model, "ForeColor");
		/// 
		/// 		if (forecolor == null)
		/// 		{
		/// 			return null;
		/// 		}
		/// 
		/// 		return ((Color)forecolor).Name;
		/// 	}
		/// 
		/// 	public object Parse(object view)
		/// 	{
		/// 		return null;
		/// 	}
		/// }
		/// </code></para>
		/// </summary>
		/// <param name="model">Object to access its property.</param>
		/// <returns></returns>
		public override object Format(object model)
		{
			if (model == null)
			{
				// When model is null...

				return null;
			}

			try
			{
				if (collectionMode)
				{
					// Example: the first Format of a model builds its view and stores both
					// directions; a later Format of the same model returns that same view, which
					// RemoveModelItem relies on to find the item in the list.
					object view = modelToView[model];

					if (view == null)
					{
						view = FormatItem(model);

						AddItemToHash(model, view);
					}

					return view;
				}

				return FormatItem(model);
			}
			catch (Exception ex)
			{
				Logger.WarnException("Format Failed", ex);
				Logger.Warn("Model is {0}", model);

				throw;
			}
		}

		protected object HashedViewByModel(object model)
		{
			return modelToView[model];
		}

		protected object HashedModelByView(object view)
		{
			return viewToModel[view];
		}

		protected void AddItemToHash(object model, object view)
		{
			try
			{
				// Hashtable.Add throws on a key already present, so a model or view that is
				// already mapped fails here; both tables are logged and the exception is rethrown.
				modelToView.Add(model, view);
				viewToModel.Add(view, model);
			}
			catch (Exception ex)
			{
				Logger.WarnException("Format Failed", ex);
				Logger.Warn("Model is {0}", model);
				Logger.Warn("View is {0}", view);
				Logger.Warn("ModelToView Hash is {0}", CollectionUtils.ToString(modelToView));
				Logger.Warn("ViewToModel Hash is {0}", CollectionUtils.ToString(viewToModel));

				throw;
			}
		}

		protected void RemoveItemFromHash(object model, object view)
		{
			modelToView.Remove(model);
			viewToModel.Remove(view);
		}

		private void UpdateItemInHash(object model, object view)
		{
			// The indexer overwrites existing keys instead of throwing, unlike AddItemToHash.
			modelToView[model] = view;
			viewToModel[view] = model;
		}

		protected void ResetHash()
		{
			viewToModel.Clear();
			modelToView.Clear();
		}

		protected virtual void InsertViewItem(object view, int index)
		{
			IList coll = (IList) collectionProperty;

			// Any negative index appends: -1 on a list of 3 items inserts at position 3.
			coll.Insert(index > -1 ? index : coll.Count, view);
		}

		protected virtual void RemoveViewItem(object view)
		{
			IList coll = (IList) collectionProperty;

			coll.Remove(view);
		}

		protected virtual void UpdateViewItem(object view)
		{
			// The model's old pair is dropped first so that AddItemToHash can store the fresh view
			// from FormatItem without a duplicate-key error.
			object model = Parse(view);

			RemoveItemFromHash(model, view);

			object newView = FormatItem(model);

			AddItemToHash(model, newView);

			IList coll = (IList) collectionProperty;
			int index = coll.IndexOf(view);

			if (index < 0)
			{
				throw new ArgumentException("View item \"" + view + "\" not found.");
			}

			// Replacing at the found index keeps the item's position in the list.
			coll[index] = newView;
		}

		protected virtual void ClearView()
		{
			IList coll = (IList) collectionProperty;

			coll.Clear();
		}

		/// <summary>
		/// Parses a control value into an object.
		/// For example:
		/// <code>
		/// public class StringToForeColorObjectFormatter : IViewFormatter
		/// {
		/// 	public object Format(object model)
		/// 	{
		/// 		return null;
		/// 	}
		/// 
		/// 	public object Parse(object view)
		/// 	{
		/// 		Color c = Color.FromName((string)view);
		/// 		
		/// 		if (c.IsEmpty)
		/// 		{
		/// 			return null;
		/// 		}
		/// 		else
		/// 		{
		/// 			return c;
		/// 		}
		/// 	}
		/// }
		/// </code>
		/// </summary>
		/// <param name="view">A control's value.</param>
		/// <returns>A property's value.</returns>
		public override object Parse(object view)
		{
			if (view == null)
			{
				return null;
			}

			if (collectionMode)
			{
				// For an unknown view, ParseItem finds the model; if that model was already linked
				// to another view, the old view's reverse entry is dropped so the model maps only
				// to this view.
				if (!viewToModel.ContainsKey(view))
				{
					object item = ParseItem(view);

					if (item == null)
					{
						// A view that yields no model throws, whereas a null view returns null
						// above.
						throw new Exception("Cannot parse model for \"" + view + "\".");
					}

					if (modelToView.Contains(item))
					{
						object oldView = modelToView[item];
						viewToModel.Remove(oldView);
					}
					modelToView[item] = view;
					viewToModel.Add(view, item);


					return item;
				}

				return viewToModel[view];
			}

			return ParseItem(view);
		}

		/// <summary>
		/// A control which collection property is being udated.
		/// </summary>
		/// <param name="control">A control whose collection property is being updated.</param>
		/// <param name="collectionProperty"></param>
		/// <param name="batchUpdate"></param>
		public virtual void BeginUpdate(IComponent control, object collectionProperty, bool batchUpdate)
		{
			if (!collectionMode)
			{
				throw new ArgumentException("Set formatter \"" + this + "\" in collection mode.");
			}

			// Nesting is refused: a second BeginUpdate before EndUpdate throws and leaves the
			// first update's control and list in place.
			if (IsDoingUpdate)
			{
				throw new ArgumentException("Previous updated for control \"" + control + "\" did not end.");
			}

			currentControl = control;
			this.collectionProperty = collectionProperty;
			isBatchUpdate = batchUpdate;
		}

		/// <summary>
		/// Ends the updating.
		/// </summary>
		public virtual void EndUpdate()
		{
			if (!collectionMode)
			{
				throw new ArgumentException("Set formatter \"" + this + "\" in collection mode.");
			}

			if (!IsDoingUpdate)
			{
				throw new ArgumentException("Updated did not begin.");
			}

			currentControl = null;
			collectionProperty = null;
			isBatchUpdate = false;
		}

		#endregion

		#region IItemsCollectionFormatter Members

		public void Clear()
		{
			// Tables are reset before the list is emptied and the not-selected value is added
			// again, so that value gets a fresh view; a null value adds nothing because
			// InsertModelItem ignores null.
			ResetHash();

			ClearView();

			if (HasNotSelectedItem)
			{
				InsertModelItem(NotSelectedItemValue, -1);
			}
		}

		public void RemoveModelItem(object model)
		{
			// Format returns the cached view, so the same item instance is removed from the list.
			object view = Format(model);

			RemoveItemFromHash(model, view);
			RemoveViewItem(view);
		}

		public void UpdateModelItem(object model)
		{
			// A known model is redrawn in place; an unknown one is appended, as InsertModelItem
			// does with index -1.
			if (modelToView.ContainsKey(model))
			{
				object view = Format(model);

				UpdateItemInHash(model, view);
				UpdateViewItem(view);
			}
			else
			{
				InsertModelItem(model, -1);
			}
		}

		public void InsertModelItem(object itemModel, int index)
		{
			if (itemModel == null)
			{
				return;
			}

			// After the insert, UpdateViewItem formats the model again and puts the new view in
			// that position and in both tables.
			object view = Format(itemModel);

			InsertViewItem(view, index);
			UpdateViewItem(view);
		}

		#endregion

		public bool HasNotSelectedItem
		{
			get { return hasNotSelectedItem; }
			set { hasNotSelectedItem = value; }
		}

		public object NotSelectedItemValue
		{
			get { return notSelectedItemValue; }
			set { notSelectedItemValue = value; }
		}

		public bool IsBatchUpdate
		{
			get { return isBatchUpdate; }
		}
	}
}
