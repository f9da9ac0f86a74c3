/*
 * Extends the tree view so nodes can be dragged to a new parent or position. OnItemDrag draws a
 * drag image and starts DoDragDrop with the node. OnDragOver picks a target parent and index, asks
 * the host through QueryInsertItem, and keeps the accepted target in dragDropInformation, which
 * also draws and erases the insertion mark. OnDragDrop raises InsertItem with the nodes' Tag
 * objects and always clears that target afterwards. Selection can be vetoed through
 * QuerySelectItem and is painted in alternate colors while the tree is unfocused.
 * StoreNodeSelection and RestoreNodeSelection save the selection as a path and find it again
 * later.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NLog;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Components.TreeViewExSupport;

namespace ZalmeLin.Framework.Components
{
	public class TreeViewEx : System.Windows.Forms.TreeView
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(TreeViewEx));

		public event EventHandler SelectedNodeChanged;
		public event TreeViewExItemCancelHandler QueryInsertItem;
		public event TreeViewExItemCancelHandler QuerySelectItem;
		public event ExItemEventHandler InsertItem;

		/// <summary>
		/// Dragging starts only when this is true and the left button is used.
		/// </summary>
		private bool autoStartDrag=false;
		private bool lazyReading=false;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Accepted drop target from the last drag-over; null means there is no acceptable target,
		/// and a drop then raises nothing.
		/// </summary>
		private TreeViewExDragDropInformation dragDropInformation=null;
		private ImageList ilDrag;
		private Color alterBackColor=ControlPaint.Light(SystemColors.Highlight);
		private Color alterForeColor=SystemColors.HighlightText;		
		/// <summary>
		/// Last node passed to SetNodeAlterColor, so its colors can be reset after the selection
		/// moves.
		/// </summary>
		private TreeNode recoloredNode;
		private bool useAlterSelectedColor=true;
		private string storedSelectedNodePath=null;

		/// <summary>
		/// Thresholds are compared with the mouse's distance from a row's middle as a fraction of
		/// row height. With 0.25, a point within a quarter of the height of the middle drops as a
		/// child. Zero never matches, so the drop is always a sibling. Single.MaxValue always
		/// matches, so the drop is always a child.
		/// </summary>
		public static readonly float DefaultChildThreshold=25.0f/100.0f;
		public static readonly float MinChildThreshold=0.0f;
		public static readonly float MaxChildThreshold=Single.MaxValue;
		/// <summary>
		/// Tried in this order, so the normal split is preferred and, if the host vetoes it,
		/// sibling-only and then child-only placements are offered.
		/// </summary>
		public static readonly float []Tresholds=new [] { DefaultChildThreshold,MinChildThreshold,MaxChildThreshold };

		public TreeViewEx()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ilDrag = new System.Windows.Forms.ImageList(this.components);
			this.ilDrag.ImageSize = new System.Drawing.Size(16, 16);
			this.ilDrag.TransparentColor = System.Drawing.Color.Transparent;
			this.HideSelection=false;
		}
		#endregion

		protected override void OnItemDrag(System.Windows.Forms.ItemDragEventArgs e)
		{
			base.OnItemDrag (e);

			if (!AutoStartDrag)
				return;

			if (e.Button!=System.Windows.Forms.MouseButtons.Left)
				return;
			{
				// Selects the dragged node before the drag image is built.
				TreeNode node=(TreeNode)e.Item;
				if (SelectedNode!=node)
					SelectedNode=node;

				if (node==null) return;

				ilDrag.Images.Clear();

				// Covers the indent plus the label, clipped to 254 pixels each way; for example,
				// bounds of 300 by 16 with Indent 19 give 254 by 16.
				Size dragSize=new Size(
					Math.Min(node.Bounds.Size.Width+Indent,254),
					Math.Min(node.Bounds.Height,254)
					);
				ilDrag.ImageSize=dragSize;
				Bitmap b=new Bitmap(dragSize.Width,dragSize.Height);
				using (Graphics g=Graphics.FromImage(b))
				{
					int index=node.ImageIndex;
					// A negative ImageIndex falls back to the first image in the list.
					if (index<0) index=0; 
					Image img = (ImageList!=null && index > -1 && index < ImageList.Images.Count ? ImageList.Images[index] : null);
					if (img!=null)
						g.DrawImage(img,0,0);
					using (SolidBrush textBrush=new SolidBrush(this.ForeColor))
						g.DrawString(node.Text,this.Font,textBrush,Indent,1);
				}
				ilDrag.Images.Add(b);
				// Creating the handle copies the bitmap into the list, so the bitmap can be released.
				IntPtr dragImagesHandle=ilDrag.Handle;
				b.Dispose();

				Point p=PointToScreen(node.Bounds.Location);
				int offsetX=0;
				int offsetY=0;
				// DoDragDrop runs only if the image drag begins; it blocks until the drop or
				// cancel, after which the image drag is ended.
				if (DragHelper.ImageList_BeginDrag(ilDrag.Handle,0,offsetX,offsetY))
				{
					DoDragDrop(node,DragDropEffects.Move);					
					DragHelper.ImageList_EndDrag();
				}			
			}
		}

		[System.ComponentModel.DefaultValue (false)]
		public bool AutoStartDrag
		{
			get{return autoStartDrag;}
			set{autoStartDrag=value;}
		}

		/// <summary>
		/// Clears the old node before painting the new one, because ClearNodeAlterColor leaves a
		/// node alone while it is still selected.
		/// </summary>
		protected virtual void OnSelectedNodeChanged(EventArgs e)
		{
			if (SelectedNodeChanged!=null)
				SelectedNodeChanged(this,e);

			ClearNodeAlterColor(recoloredNode);
			SetNodeAlterColor(SelectedNode);
		}

		/// <summary>
		/// This is quite similar to OnSelectedNodeChanged but the e argument related to
		/// OnAfterSelect and will not work for OnSelectedNodeChanged 
		/// </summary>
		protected virtual void NotifySelectedNodeChanged()
		{			
			OnSelectedNodeChanged(EventArgs.Empty);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect (e);
			NotifySelectedNodeChanged();
		}

		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			base.OnDragEnter (drgevent);
			// Converts the screen drop point to client coordinates before showing the drag image.
			Point enterPos=PointToClient(new Point(drgevent.X,drgevent.Y));
			DragHelper.ImageList_DragEnter(this.Handle, enterPos.X,enterPos.Y);

			if (IsDragDropDataValid(drgevent))
				drgevent.Effect=DragDropEffects.Copy;
		}

		protected override void OnGiveFeedback(GiveFeedbackEventArgs gfbevent)
		{
			base.OnGiveFeedback (gfbevent);

			// For a move, the plain arrow replaces the system drag cursor.
			if (gfbevent.Effect==DragDropEffects.Move)
			{
				gfbevent.UseDefaultCursors=false;
				Cursor=System.Windows.Forms.Cursors.Default;
			}
			else
				gfbevent.UseDefaultCursors=true;			
		}
		
		/// <summary>
		/// Hides the drag image and erases the insertion mark. Passing false keeps the target,
		/// because OnDragDrop still needs it for PeformInsertItem.
		/// </summary>
		private void ReleaseDragDropData(bool crearDragDropInformation)
		{
			DragHelper.ImageList_DragLeave(this.Handle);
			if (dragDropInformation!=null)
			{
				dragDropInformation.RestoreClearInsertionPoint();				
				if (crearDragDropInformation) 
					dragDropInformation=null;
			}
		}

		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave (e);
			ReleaseDragDropData(true);
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			try
			{
				ReleaseDragDropData(false);
				PeformInsertItem();				
			}
			catch (Exception ex)
			{
				TreeViewEx.Logger.WarnException("OnDragDrop Failed",ex);
				ExceptionHandler.HandleException(this,ex);
			}
			finally
			{
				// Cleared even when the insert throws, so the next drag starts with no target.
				dragDropInformation = null;
			}
		}

		/// <summary>
		/// Example: a row at Y 40 with height 16 has its middle at 48. Mouse Y 46 gives 2/16 =
		/// 0.125, which is under 0.25, so the node becomes a child at index 0. Mouse Y 42 gives
		/// 0.375, so the node is inserted before the row. Mouse Y 54 gives -0.375, which is below
		/// the middle, so it is inserted after the row.
		/// </summary>
		private TreeViewExDragDropInformation TryToInsert(TreeNode nearestNode,Point mouseLocation,TreeNode nodeToInsert,float threshold)
		{
			int nodeMids=nearestNode.Bounds.Y + (nearestNode.Bounds.Height >> 1);
			int mouseYPosRelMidNearestNode=nodeMids - mouseLocation.Y;

			float threshold_Y = (float)mouseYPosRelMidNearestNode/(float)nearestNode.Bounds.Height;
			TreeNode targetParentNode;
			int targetInsertIndex;

			if (Math.Abs(threshold_Y) < threshold)
			{
				targetParentNode=nearestNode;
				targetInsertIndex=0;
			}
			else
			{
				targetParentNode=nearestNode.Parent;
				targetInsertIndex=nearestNode.Index;
				if (threshold_Y < 0)
				{
					// Root-level rows have no parent, so the tree's own Nodes serve as the
					// siblings.
					TreeNodeCollection brothers=targetParentNode != null ? targetParentNode.Nodes : Nodes;
					targetInsertIndex=targetInsertIndex < brothers.Count+1 ? targetInsertIndex+1 : targetInsertIndex;
				}
			}
		
			if (PerformQueryInsertItem(targetParentNode,nodeToInsert,targetInsertIndex))
			{								
				return new TreeViewExDragDropInformation(
					this,					
					targetParentNode,
					nodeToInsert,
					targetInsertIndex
					);
			}

			return null;
		}

		private bool IsDragDropDataValid(DragEventArgs drgevent)
		{
			return drgevent.Data.GetDataPresent(typeof(TreeNode));			
		}

		private TreeNode DragDropDataToTreeNodeDragEventArgs(DragEventArgs drgevent)
		{
			return (TreeNode)drgevent.Data.GetData(typeof(TreeNode));			
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			try
			{				
				if (!IsDragDropDataValid(drgevent)) 
					return;					

				Point relMousePos = PointToClient(new Point(drgevent.X,drgevent.Y));
				DragHelper.ImageList_DragMove(relMousePos.X,relMousePos.Y);

				Point mousePosition=this.PointToClient(new Point(drgevent.X,drgevent.Y));
				TreeNode nearestNode=this.GetNodeAt(mousePosition);
				TreeNode nodeToInsert = DragDropDataToTreeNodeDragEventArgs(drgevent);
				if (nearestNode != null)
				{
					// While hovering over the dragged node itself, the previous target is kept
					// rather than recomputed.
					if (nearestNode != nodeToInsert)
					{
						// The first threshold whose placement the host accepts wins.
						for (int i=0;i < TreeViewEx.Tresholds.Length;i++)
						{
							float threshold=TreeViewEx.Tresholds[i];
							TreeViewExDragDropInformation di = TryToInsert(nearestNode,mousePosition,nodeToInsert,threshold);
							if (di != null)
							{							
								drgevent.Effect=drgevent.AllowedEffect;	
								UpdateDragData(di);
								return;
							}
						}     
						// No placement was accepted, so the mark is erased and the drop is refused
						// below.
						UpdateDragData(null);																							
					}

					if (this.dragDropInformation!=null)
						drgevent.Effect=drgevent.AllowedEffect;
					else
						drgevent.Effect=DragDropEffects.None;										
				}
				else
				{					
					// Over empty space there is never a target.
					UpdateDragData(null);							
					drgevent.Effect = DragDropEffects.None;
				}
			}
			catch (Exception ex)
			{
				TreeViewEx.Logger.WarnException("OnDragOver Failed",ex);
				ExceptionHandler.HandleException(this,ex);
			}
		}

		private void UpdateDragData(TreeViewExDragDropInformation newDragDropInformation)
		{
			// The mark is erased and redrawn only when the target really differs, by reference or
			// by Equals.
			if (newDragDropInformation==dragDropInformation ||
				(newDragDropInformation!=null && dragDropInformation != null && newDragDropInformation.Equals(dragDropInformation))) 
				return;
	
			// The order matters: hide the drag image, erase the old mark, switch targets, save the
			// background under the new mark, draw it, then show the image again.
			SuspendInsertionPoint();
			dragDropInformation=newDragDropInformation;
			ResumeInsertionPoint();		
		}
		
		private void SuspendInsertionPoint()
		{
			DragHelper.ImageList_DragShowNolock(false);
			if (dragDropInformation != null)
			{				
				dragDropInformation.RestoreClearInsertionPoint();				
			}
		}

		private void ResumeInsertionPoint()
		{			
			if (dragDropInformation != null)
			{
				dragDropInformation.RememberClearInsertionPoint();
				dragDropInformation.DrawInsertionPoint();
			}
			DragHelper.ImageList_DragShowNolock(true);
		}

		protected virtual void OnQueryInsertItem(ItemCancelEventArgs e)
		{
			if (QueryInsertItem!=null)
				QueryInsertItem(this,e);
		}

		/// <summary>
		/// Return true if can do the insert
		/// </summary>
		/// <param name="parentNode">TargetParentNode</param>
		/// <param name="nodeToInsert">NodeToInsert</param>
		/// <param name="nodeToInsertIndex">New Index for the node to insert</param>
		/// <returns></returns>
		protected bool PerformQueryInsertItem(TreeNode parentNode,TreeNode nodeToInsert,int nodeToInsertIndex)
		{
			//we cannot allow to insert a node in one of the descendants of it.
			TreeNode aux=parentNode;
			// Walks from the target parent up to the root. If the dragged node is on that chain,
			// the drop would put it inside its own subtree, so false is returned without asking
			// the host.
			for (aux=parentNode;aux!=null;aux=aux.Parent)
			{
				if (aux==nodeToInsert)
					return false;												
			}

			// The host sees Tag objects only; a null parent object means the root level.
			ItemCancelEventArgs args=new ItemCancelEventArgs(parentNode!=null ? parentNode.Tag : null,nodeToInsert.Tag,nodeToInsertIndex,false);			
			OnQueryInsertItem(args);
			return !args.Cancel;
		}

		protected virtual void OnInsertItem(ExItemEventArgs e)
		{
			if (InsertItem != null)
				InsertItem(this ,e);			
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button==MouseButtons.Right)
			{
				// A right click selects the node under the pointer before base handling; on empty
				// space GetNodeAt gives null, which clears the selection.
				TreeNode node = GetNodeAt(new Point(e.X,e.Y));
				SelectedNode=node;
			}
			base.OnMouseDown (e);
		}

		protected void PeformInsertItem()
		{
			// Nothing is raised when there is no target or the node would stay where it is.
			// Otherwise the handlers get the objects, the index and both sibling collections, and
			// this method does not move the node itself.
			if (dragDropInformation != null && !dragDropInformation.DraggedNodeDoesNotChangePosition)
			{
				TreeNodeCollection targetSiblines=dragDropInformation.TargetSiblines;
				TreeNodeCollection sourceSiblines=dragDropInformation.SourceSiblines;
				{
					object targetParentNodeBusinessObject=dragDropInformation.TargetParentNode != null ? dragDropInformation.TargetParentNode.Tag : null;
					object sourceNodeBusinessObject=dragDropInformation.SourceNode.Tag;
					int targetInsertIndex=dragDropInformation.TargetInsertIndex;
					
					OnInsertItem(new ExItemEventArgs(targetParentNodeBusinessObject,sourceNodeBusinessObject,targetInsertIndex,targetSiblines,sourceSiblines));
				}
			}
		}

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			try
			{
				base.OnBeforeSelect (e);
				// Selection proceeds only if no QuerySelectItem handler set Cancel.
				bool cancel = !NotifyQuerySelectItem(e.Node);
				if (cancel)
					e.Cancel=true;
			}
			catch (Exception ex)
			{
				TreeViewEx.Logger.InfoException("OnBeforeSelect",ex);
				// An exception while asking also blocks the selection.
				e.Cancel=true;
				ExceptionHandler.HandleException(this,ex);
			}
		}

		[System.ComponentModel.DefaultValue (false)]
		public bool LazyReading
		{
			get{return lazyReading;}
			set{lazyReading=value;}
		}

		protected bool NotifyQuerySelectItem(TreeNode node)
		{
			ItemCancelEventArgs args=ItemCancelEventArgs.Create(node);
			if (QuerySelectItem!=null)
				QuerySelectItem(this,args);
			return !args.Cancel;
		}

		/// <summary>
		/// Lets the host raise SelectedNodeChanged and refresh the highlight explicitly.
		/// </summary>
		public void AfterLastNodeDeleted()
		{
			OnSelectedNodeChanged(EventArgs.Empty);
		}

		[System.ComponentModel.Browsable (true)]
		[System.ComponentModel.DefaultValue (true)]
		public bool UseAlterSelectedColor
		{
			get{return useAlterSelectedColor;}
			set
			{
				// Turning this on also turns HideSelection on, so the native highlight disappears
				// when unfocused and the alternate colors show instead; turning it off leaves
				// HideSelection as it is.
				if (value)
				{
					//in first place enable HideSelection
					this.HideSelection=true;									
				}

				useAlterSelectedColor=value;				
			}		
		}

		private void SetNodeAlterColor(TreeNode node)
		{
			if (node==null) return;

			// Records the node even when nothing is painted, so a later clear can find it.
			recoloredNode=node;
			if (useAlterSelectedColor && SelectedNode==node)
			{
				node.BackColor=alterBackColor;
				node.ForeColor=alterForeColor;
			}
		}

		private void ClearNodeAlterColor(TreeNode node)
		{
			if (node==null) return;

			// Only a node that is no longer selected gets the control's own colors back.
			if (useAlterSelectedColor && SelectedNode!=node)
			{
				node.BackColor=BackColor;
				node.ForeColor=ForeColor;
			}
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			SetNodeAlterColor(SelectedNode);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);
			ClearNodeAlterColor(recoloredNode);
		}

		protected override void OnSystemColorsChanged(EventArgs e)
		{
			base.OnSystemColorsChanged (e);
			{
				// Only the fields are refreshed; nodes already painted keep their colors until
				// they are recolored.
				alterBackColor=ControlPaint.Light(SystemColors.Highlight);
				alterForeColor=SystemColors.HighlightText;			
			}
		}

			
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);

			//only if UseAlterSelectedColor=true the drawn and SelectedNode are fine.
			UseAlterSelectedColor=true;
		}

		public void RestoreNodeSelection()
		{
			// The stored path is used once: it is cleared before the walk, even when the walk
			// fails.
			if (storedSelectedNodePath==null)
				return; 
			
			// Uses PathSeparator when it is exactly one character, otherwise a backslash. For
			// example, "Accounts\Main" selects the child "Main" under the root "Accounts".
			SeparatedPath sp=new SeparatedPath(
				!(PathSeparator==null || PathSeparator.Length != 1) ? PathSeparator[0] : '\\'
				);

			string []nodeNameArray=sp.BreakAParts(storedSelectedNodePath);
			storedSelectedNodePath=null;
			TreeNodeCollection c=Nodes;
			for (int i=0;i<nodeNameArray.Length;i++)
			{
				string nodeName=nodeNameArray[i];
				TreeNode found=null;
				foreach (TreeNode node in c)
				{
					// Matches the first node at each level whose Text is equal; if a level is
					// missing, the selection is left unchanged.
					if (node.Text==nodeName) 
					{
						found=node;
						break;
					}
				}
				if (found==null)
					return;

				if (i+1==nodeNameArray.Length)
				{
					SelectedNode=found;
					break;
				}
				c=found.Nodes;
			}
		}

		public void StoreNodeSelection()
		{
			// FullPath is built with PathSeparator; null when nothing is selected, which makes
			// RestoreNodeSelection do nothing.
			storedSelectedNodePath= SelectedNode!=null?SelectedNode.FullPath:null;
		}
	}
}
