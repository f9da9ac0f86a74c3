/*
 * Declares a callback interface that receives layout items one at a time, through a BeginItem call
 * carrying the item's description and a closing EndItem call.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Exceptions;

using ZalmeLin.TemplateManagement.Layout;

namespace ZalmeLin.TemplateManagement
{
	#region ILayoutInformationCollector
	public interface ILayoutInformationCollector
	{
		void BeginItem(ILayoutItemDescription itemDescription);
		void EndItem();
	}
	#endregion
}
