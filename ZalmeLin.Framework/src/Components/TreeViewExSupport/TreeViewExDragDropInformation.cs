/*
 * Describes one candidate drop in a TreeViewEx drag: which node moves, under which parent, at
 * which index, and where the insertion mark goes. Callers save the area under the mark with
 * RememberClearInsertionPoint, draw the mark with DrawInsertionPoint and erase it with
 * RestoreClearInsertionPoint. The snapshot is static and shared, so only one mark can be saved at
 * a time. Equals compares by source, parent and index, so two descriptions of the same drop match.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalmeLin.Framework.Components.TreeViewExSupport
{
    public class TreeViewExDragDropInformation
    {
        static ControlSnapShot SharedSnapShot = new ControlSnapShot();
        TreeViewEx treeView;
        TreeNode targetParentNode;
        TreeNode sourceNode;
        int targetInsertIndex;

        public TreeViewExDragDropInformation(TreeViewEx treeView, TreeNode targetParentNode, TreeNode sourceNode, int targetInsertIndex)
        {
            this.treeView = treeView;
            this.targetParentNode = targetParentNode;
            this.sourceNode = sourceNode;
            this.targetInsertIndex = targetInsertIndex;
        }

        public TreeNode SourceNode
        {
            get { return sourceNode; }
        }

        public TreeNode TargetParentNode
        {
            get { return targetParentNode; }
        }

        public int TargetInsertIndex
        {
            get { return targetInsertIndex; }
        }

        public TreeNodeCollection TargetSiblines
        {
            get
            {
                // A null parent means the drop goes among the root nodes.
                if (targetParentNode == null)
                {
                    return treeView.Nodes;
                }

                return targetParentNode.Nodes;
            }
        }

        public Rectangle TargetBounds
        {
            get
            {
                // if target node is rooted && has no children
                if (targetParentNode != null)
                {
                    if (targetParentNode.Nodes.Count == 0 || !targetParentNode.IsExpanded)
                    {
                        return targetParentNode.Bounds;
                    }
                }

                // if target node is root & has no children
                if (TargetSiblines.Count == 0 && targetInsertIndex > -1)
                {
                    return new Rectangle(0, 0, treeView.Width, 1);
                }

                // there is already some children (in collection)
                TreeNode previousChild = (targetInsertIndex != 0 ? TargetSiblines[targetInsertIndex - 1] : TargetSiblines[0]);
                bool isFirstChild = targetInsertIndex == 0;

                Rectangle b = previousChild.Bounds;
                Rectangle rect = new Rectangle(
                    b.Left,
                    isFirstChild ? b.Top : b.Bottom,
                    b.Width, 1);

                // When that sibling is expanded, the line moves below its last child. With the
                // sibling's bottom at 40 and its last child's bottom at 100, Y becomes 100.
                if (!isFirstChild && previousChild.IsExpanded && previousChild.LastNode != null)
                {
                    rect.Y += previousChild.LastNode.Bounds.Bottom - b.Bottom;
                }

                return rect;
            }
        }

        public TreeNodeCollection SourceSiblines
        {
            get
            {
                if (sourceNode.Parent == null)
                {
                    return treeView.Nodes;
                }

                return sourceNode.Parent.Nodes;
            }
        }

        public void DrawInsertionPoint()
        {
            using (Graphics g = treeView.CreateGraphics())
            {
                g.DrawRectangle(SystemPens.Highlight, TargetBounds);
            }
        }

        public void RestoreClearInsertionPoint()
        {
            SharedSnapShot.RestoreSnapShot();
        }

        public override bool Equals(object obj)
        {
            if (obj is TreeViewExDragDropInformation)
            {
                TreeViewExDragDropInformation ToCompareTo = (TreeViewExDragDropInformation)obj;

                return sourceNode == ToCompareTo.sourceNode &&
                    targetInsertIndex == ToCompareTo.targetInsertIndex &&
                    targetParentNode == ToCompareTo.targetParentNode;
            }

            return false;
        }

        public void RememberClearInsertionPoint()
        {
            Rectangle targetBounds = TargetBounds;
            // DrawRectangle with a one-pixel pen covers one pixel more in each direction than the
            // rectangle's size. A 200 by 1 mark touches 201 by 2 pixels, so the snapshot is
            // enlarged to match.
            targetBounds.Width = targetBounds.Width + 1;
            targetBounds.Height = targetBounds.Height + 1;
            SharedSnapShot.MakeSnapShot(treeView, targetBounds);
        }

        public override int GetHashCode()
        {
            return (sourceNode == null ? 0 : sourceNode.GetHashCode()) ^
                (targetParentNode == null ? 0 : targetParentNode.GetHashCode() * 31) ^
                targetInsertIndex;
        }

        public bool DraggedNodeDoesNotChangePosition
        {
            get
            {
                // Dropping a node at its own index, or at the index just after it, under the same
                // parent in the same tree leaves the order unchanged. A node at index 2 stays put
                // for targets 2 and 3 but moves for target 4.
                return
                    sourceNode.TreeView == treeView &&
                    sourceNode.Parent == targetParentNode &&
                    (sourceNode.Index == targetInsertIndex
                            || sourceNode.Index + 1 == targetInsertIndex);
            }
        }
    }
}
