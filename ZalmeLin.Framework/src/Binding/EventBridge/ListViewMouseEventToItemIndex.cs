using System;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Binding.EventBridge
{
    /// <summary>
    /// Returns item index if event is MouseDoubleClick, otherwise returns SkipEvent constant. 
    /// Used for opening items 
    /// In sender should be ListView with MultiSelect == false, 
    /// in eventArgs MouseEventArgs must be passed.
    /// </summary>
    public class ListViewMouseEventToItemIndex : IEventConverter
    {
        #region IEventConverter members
        public virtual ConvertionResult Convert(Object sender, EventArgs eventArgs)
        {
            MouseEventArgs mouseEventArgs = (MouseEventArgs) eventArgs;
            if (mouseEventArgs.Clicks > 1)
            {
                ListView listView = (ListView) sender;
                ListViewItem item = listView.GetItemAt(mouseEventArgs.X, mouseEventArgs.Y);
                if (item != null)
                {
                    return new ConvertionResult(listView.Items.IndexOf(item));
                }
            }
            return ConvertionResult.SkipEvent;
        }
        #endregion
		
    }
}
