/*
 * Maps model objects to TreeNodes, keeping each model in the node's Tag, and applies inserts,
 * removals and updates to a TreeView for the base collection formatter. When lazyReading is on, a
 * node whose model can have children gets a single stub child tagged with lazyStubModel instead of
 * its real children; DoPostponedReading later swaps the stub for them. BeginUpdate takes
 * lazyReading from a TreeViewEx's LazyReading, and EndUpdate turns it off. Outside an update,
 * Format first tries FormatDescendantLazyNode, which fills every level from the root down to a
 * model not yet shown in a lazy TreeViewEx.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using NLog;
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.Gui;


namespace ZalmeLin.Framework.Binding.PropertyTypeBridge
{
	public class ObjectToTreeNodeItemFormatter : AbstractItemsCollectionFormatter
	{
		private static Logger Logger = LogUtils.GetDisabledLoggerFor(typeof(ObjectToTreeNodeItemFormatter));

		public ObjectToTreeNodeItemFormatter(bool collectionMode) : base(collectionMode)
		{ }

		public ObjectToTreeNodeItemFormatter(IControlRender controlRender, bool collectionMode) : base(controlRender, collectionMode)
		{ }

		public ObjectToTreeNodeItemFormatter(IControlRender controlRender) : base(controlRender)
		{ }

		public ObjectToTreeNodeItemFormatter()
		{}

		private bool lazyReading = false;
		/// <summary>
		/// Used only as an identity marker in a stub node's Tag; IsLazyCollectionNode compares it
		/// by reference.
		/// </summary>
		private object lazyStubModel = new object();

		
		/// <summary>
		/// Follows GetParentObject until null and then reverses, giving the root first: for C under
		/// B under A, the result is [A, B, C].
		/// </summary>
		private IList GetModelPath(object model)
		{
			ArrayList modelPath = new ArrayList();
			while (model != null)
			{
				modelPath.Add(model);
				model = GetParentObject(model);
			}
			modelPath.Reverse();
			return modelPath;
		}

		/// <summary>
		/// Set while FormatDescendantLazyNode walks the path, so nested Format calls take the plain
		/// path instead of starting another walk.
		/// </summary>
		private bool doingFormatDescendantLazyNode = false;

		private TreeNode FormatDescendantLazyNode(object model)
		{
			// Inside a walk or a base update, only an already hashed view is returned, which may
			// be null.
			if (doingFormatDescendantLazyNode)
				return (TreeNode) HashedViewByModel(model);
			
			if (IsDoingUpdate)
				return (TreeNode) HashedViewByModel(model);
			
			
			using (WaitCursor wait = new WaitCursor())
			{
				object parentOfModel = GetParentObject(model);
				// A null result here makes Format fall back to base.Format. The same holds for an
				// unregistered root, a root outside a TreeViewEx, or a tree without LazyReading.
				if (parentOfModel == null)
					return null;

				IList modelPath = GetModelPath(model);
				if (modelPath.Count < 2)
					return null;
				
				object rootModel = modelPath[0];
				TreeNode rootView = (TreeNode)HashedViewByModel(rootModel);
				if (rootView == null || rootView.TreeView == null || ! (rootView.TreeView is TreeViewEx))
					return null;

				TreeViewEx treeView = (TreeViewEx) rootView.TreeView;
				if (!treeView.LazyReading)
					return null;
				

				try
				{
					doingFormatDescendantLazyNode = true;
					lazyReading = true;
					treeView.BeginUpdate();

					// Each level, the model itself included, is cleared and refilled with its
					// formatted children; with lazyReading on, InsertChildren gives those children
					// stubs rather than whole subtrees when FormatItem builds them.
					foreach (object innerModel in modelPath)
					{
						TreeNode innerView = (TreeNode) HashedViewByModel(innerModel);
						if (innerView == null)
							innerView = (TreeNode) Format(innerModel);

						innerView.Nodes.Clear();

						foreach (object childModel in GetChildren(innerModel))
						{
							TreeNode childNode;
							if (childModel == model)
								childNode = (TreeNode) Format(childModel);
							else
								childNode = (TreeNode) Format(childModel);
							
							innerView.Nodes.Add(childNode);
						}
					} //foreach
				}
				catch (Exception e)
				{
					Logger.WarnException("FormatDescendantLazyNode", e);
					Logger.Warn("ModelPath {0}", CollectionUtils.ToString(modelPath));
					throw;
				}
				
				finally
				{
					// Runs on success and failure alike, so the tree repaints and both flags are
					// cleared.
					treeView.EndUpdate();
					doingFormatDescendantLazyNode = false;
					lazyReading = false;
				}
			}

			// Read from the hash, so this is null if the walk registered no view for model.
			return (TreeNode) HashedViewByModel(model);
		}
		

		public override object Format(object model)
		{
			if (model == null)
				return null;
			
			
			if (!doingFormatDescendantLazyNode)
			if (!IsDoingUpdate)
			{
				TreeNode view = FormatDescendantLazyNode(model);
				if (view != null)
					return view;
			}
			
			// A null from the walk also falls through to here.
			return base.Format(model);
		}

		protected override object FormatItem(object obj)
		{
			if (obj == null)
				return null;
			// Text and both image indexes come from the model; the Tag keeps the model so
			// ParseItem can return it.
			TreeNode view = new TreeNode();
			view.Text = GetText(obj);
			view.ImageIndex = GetImageIndex(obj);
			view.SelectedImageIndex = GetImageIndex(obj);
			view.Tag = obj;

			InsertChildren(obj, view);
				
			return view;
		}

		private bool IsLazyCollectionNode(TreeNode view)
		{
			return (view.Nodes.Count == 1) && (view.Nodes[0].Tag == lazyStubModel);
		}


		private void InsertChildren(object model, TreeNode view)
		{
			// In lazy mode, a stub means the children are wanted now and are read; an empty node
			// whose model can have children gets a stub; a node with real children is left alone.
			// Outside lazy mode, all children are read, each through Format.
			if (lazyReading)
			{
				if (IsLazyCollectionNode(view))
				{
					using (new WaitCursor())
						ReadViewChildren(view, model);
				}
				else if (view.Nodes.Count == 0 && GetCanHasChild(model))
				{
					TreeNode stubNode = new TreeNode();
					stubNode.Tag = lazyStubModel;
					view.Nodes.Add(stubNode);					
					return;
				}
			}
			else
				ReadViewChildren(view, model);
		}
		
		private void ReadViewChildren(TreeNode view, object model)
		{
			// Also drops any existing children, so a reread does not duplicate nodes.
			view.Nodes.Clear(); //stub deleting.
			foreach (object child in GetChildren(model))
			{
				TreeNode childNode = (TreeNode) Format(child);
				view.Nodes.Add(childNode);
				Logger.Debug("Add node {0} to {1}", childNode.Text, view.Text);
			}
		}
		
		
		protected override object ParseItem(object obj)
		{
			if (obj == null)
				return null;
			
			TreeNode view = ((TreeNode)obj);
			return view.Tag;
		}

		public override void BeginUpdate(System.ComponentModel.IComponent control, object collectionProperty, bool batchUpdate)
		{
			// The base call comes first because the lines below read CurrentControl. A batch
			// update requires a TreeView, or the cast throws; a control other than TreeViewEx
			// leaves lazyReading unchanged.
			base.BeginUpdate(control, collectionProperty, batchUpdate);
			if (batchUpdate)
			{
				
				TreeView treeView = ((TreeView)CurrentControl);
				treeView.BeginUpdate();
			}
			if (CurrentControl is TreeViewEx)
				lazyReading = ((TreeViewEx)CurrentControl).LazyReading;
		}

		public override void EndUpdate()
		{
			if (IsBatchUpdate)
			{
				TreeView treeView = (TreeView) CurrentControl;
				treeView.EndUpdate();
			}
			lazyReading = false;
			base.EndUpdate();
		}

		protected TreeNodeCollection GetTargetCollection(TreeNode view)
		{
			// Nodes go under their parent model's view when that view is hashed, otherwise into
			// the collection held in CollectionProperty.
			object model = Parse(view);
			object modelParent = GetParentObject(model);
			TreeNode viewItemParent = modelParent != null ? (TreeNode)HashedViewByModel(modelParent) : null;
			
			if (viewItemParent != null)
				return viewItemParent.Nodes;
			else
				return (TreeNodeCollection) CollectionProperty;
		}

		#region EXTREMELY IMPORTANT NOTE FOR IMPLEMENTORS
		
		/// THE ALWAYS IMPORTANT NOTE. 
		/// The model parent may be not regestered in formtter hash, i.e. 
		/// the parent item has not yet been inserted to the viewItems hash.
		/// Example of this situation is the situation where the updater
		/// receive notifications in direction _from_top_to_bottom 
		/// (wanna know when last child deleted)
		/// and one of the chidren is removed. In this 
		/// case directly calling InsertVIewItem will lead to 
		/// to situation where parent is not known. In this case
		/// the updater will reinsert this unregistered parent _AS_WELL_.
		#endregion
		protected override void InsertViewItem(object view, int index)
		{
			TreeNode viewItem = (TreeNode) view;
			TreeNodeCollection targetCollection = GetTargetCollection(viewItem);
			// A negative index appends: with 3 nodes in the target, -1 becomes 3.
			index = index >-1 ?index: targetCollection.Count;
			
			// A TreeNode can sit in only one collection, so it is detached from its current place
			// before it is inserted.
			if (targetCollection.Contains((TreeNode)view))
				targetCollection.Remove((TreeNode)view);

			if (viewItem.TreeView != null)
				viewItem.Remove();
			
			targetCollection.Insert(index, viewItem);
		}

		protected override void RemoveViewItem(object view)
		{
			TreeNode viewItem = (TreeNode) view;
			if (viewItem.TreeView != null)
			{
				// Captured before Remove, since a removed node no longer reports its TreeView; an
				// emptied TreeViewEx is then told through AfterLastNodeDeleted.
				TreeView treeView = viewItem.TreeView;

				viewItem.Remove();
				if (treeView is TreeViewEx && treeView.Nodes.Count == 0)
					((TreeViewEx)treeView).AfterLastNodeDeleted();
			}
		}

		protected override void UpdateViewItem(object view)
		{
			object model =  Parse(view);
			TreeNode viewItem = (TreeNode) view;
			
			viewItem.Text = GetText(model);
			viewItem.ImageIndex = GetImageIndex(model);
			viewItem.SelectedImageIndex = GetImageIndex(model);
			viewItem.Tag = model;
		}

		public void DoPostponedReading(TreeNode view)
		{
			// Ignored during a lazy walk, which builds children itself. Outside an update
			// lazyReading is off, so InsertChildren reads and formats every child, replacing the
			// stub.
			if (!doingFormatDescendantLazyNode)
			{
				object model = ParseItem(view);
				InsertChildren(model, view);
			}
		}

		public override IEnumerable GetChildren(object obj)
		{
			return base.GetChildren(obj);
		}

	}
}
