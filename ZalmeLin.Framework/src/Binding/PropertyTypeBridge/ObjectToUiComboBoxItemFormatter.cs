/*
 * Turns bound objects into UIComboBoxItem entries that carry an image index, a caption and the
 * object itself, and reads the object back from such an entry. The overrides insert into, clear and
 * refresh the item collection exposed as CollectionProperty. An optional shared entry can stand
 * for null.
 */
using System.Collections;
using Janus.Windows.EditControls;
using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.Framework.Binding.PropertyTypeBridge
{
    public class ObjectToUiComboBoxItemFormatter : AbstractItemsCollectionFormatter
    {
        /// <summary>
        /// Set only by the three-argument constructor; while it stays null, null objects format to
        /// null.
        /// </summary>
        private UIComboBoxItem nullItem;
        public ObjectToUiComboBoxItemFormatter(bool collectionMode) : base(collectionMode) { }
        public ObjectToUiComboBoxItemFormatter(IControlRender controlRender, bool collectionMode, UIComboBoxItem nullItem) : base(controlRender, collectionMode)
        {
            this.nullItem = nullItem;
        }
        public ObjectToUiComboBoxItemFormatter(IControlRender controlRender, bool collectionMode) : base(controlRender, collectionMode) { }
        public ObjectToUiComboBoxItemFormatter(IControlRender controlRender) : base(controlRender) { }
        public ObjectToUiComboBoxItemFormatter() { }

        protected override object FormatItem(object obj)
        {
            // The nullItem check must come before the plain null return, or the placeholder would
            // never be used.
            if( obj == null && nullItem != null)
            {
                return nullItem;
            }
            if(obj == null)
            {
                return null;
            }
            UIComboBoxItem item = new UIComboBoxItem();
            item.ImageIndex = GetImageIndex(obj);
            item.Text = GetText(obj);
            item.Value = obj;
            return item;
        }

        protected override object ParseItem(object obj)
        {
            if( obj == null)
            {
                return null;
            }
            // Throws InvalidCastException for anything other than a UIComboBoxItem.
            UIComboBoxItem item = (UIComboBoxItem) obj;
            return item.Value;
        }

        protected override void InsertViewItem(object view, int index)
        {
            UIComboBoxItemCollection col = (UIComboBoxItemCollection)CollectionProperty;
            // The entry is placed at the requested index, or appended for -1, so the list order follows the model.
            ((IList)col).Insert(index > -1 ? index : col.Count, (UIComboBoxItem)view);
        }

        protected override void ClearView()
        {
            UIComboBoxItemCollection col = (UIComboBoxItemCollection)CollectionProperty;
            ((CollectionBase)col).Clear();
        }

        protected override void UpdateViewItem(object view)
        {
            UIComboBoxItem item = (UIComboBoxItem) view;
            // The object is recovered from the entry itself, so the image and caption are rebuilt
            // to match its current state.
            object obj = Parse(view);
            item.ImageIndex = GetImageIndex(obj);
            item.Text = GetText(obj);
            item.Value = obj;
        }
    }
}
