/*
 * Describes a drag-and-drop onto the layout tree. The dragged item comes from the first format in
 * the drag data. The target container is found by hit-testing the root at the drop point, stepping
 * up to the parent when the hit item is not a container. Validity is computed once in the
 * constructor. The other properties are recomputed on each read.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalmeLin.TemplateManagement.LayoutControl {

    internal class DragDropInformation {
        private RootLayoutItemContainer root;
        private DragEventArgs dragEvent;
        private Point droppedLocation;
        private bool valid = false;

        public DragDropInformation(Point droppedLocation, RootLayoutItemContainer root, DragEventArgs dragEvent) {
            this.droppedLocation = droppedLocation;
            this.root = root;
            this.dragEvent = dragEvent;
            // Valid requires all of these: the dragged item is not the root, the item and a target
            // container exist, a dragged container is not an ancestor of the target, and the
            // target accepts the item at this point. Because && short-circuits, the null checks
            // run before the later calls.
            this.valid = !(DraggedItem is RootLayoutItemContainer) && DraggedItem != null && DroppedContainer != null && !((DraggedItem is LayoutItemContainer) && ((LayoutItemContainer)DraggedItem).IsAncestorFor(DroppedContainer)) && DroppedContainer.CanAddChild(DroppedLocation, DraggedItem);
        }

        public bool Valid { get { return valid; } }

        private Point DroppedLocation {
            get {
                return droppedLocation;
            }
        }

        public LayoutItem DraggedItem {
            get {
                // Only the first data format is read; data that is not a LayoutItem gives null.
                string[] formats = dragEvent.Data.GetFormats();
                if (formats.Length == 0) return null;
                object result = dragEvent.Data.GetData(formats[0]);
                if (!(result is LayoutItem)) return null;
                return (LayoutItem)result;
            }
        }

        public Rectangle DraggedItemBounds {
            get {
                if (DraggedItem == null) return Rectangle.Empty;
                return DraggedItem.BoundsInRootCoordinates;
            }
        }

        public LayoutItemContainer DroppedContainer {
            get {
                LayoutItem item = root.GetItemFromPoint(DroppedLocation);
                if (item == null) {
                    return null;
                }
                if (!(item is LayoutItemContainer)) {
                    // Hitting a leaf item makes its parent the drop target.
                    return item.Parent;
                }
                return (LayoutItemContainer)item;
			}
        }

		public int DroppedChildIndex {
			get {
				// Falls back to 0 when no container is under the drop point.
				return DroppedContainer != null ? DroppedContainer.GetAddingChildIndex(DroppedLocation, DraggedItem) : 0;
			}
		}
		
        public Rectangle DroppedBounds {
			get {
				if (DroppedContainer == null) {
					return Rectangle.Empty;
				}
				// The index and bounds come from the target container for the current dragged
				// item.
				return DroppedContainer.GetAddingChildBounds(DroppedChildIndex, DraggedItem);
			}
		}

		private float zoomFactor;
		public float ZoomFactor {
			get {
				return zoomFactor;
			}
			set {
				zoomFactor = value;
			}
		}
    }
}
