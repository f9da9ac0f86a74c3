/*
 * Find predicate that matches an object implementing IButtonControl whose DialogResult equals the
 * value given at construction; other objects, including null, never match.
 */
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for DefaultButtonFindCondition.
	/// </summary>
	public class DefaultButtonFindCondition : IFindCondition
	{
		private DialogResult targetDialogResult;
		
		public DefaultButtonFindCondition(DialogResult targetDialogResult)
		{
			this.targetDialogResult = targetDialogResult;
		}

		#region IFindCondition Members

		public bool Match(object obj)
		{
			if(obj is IButtonControl)
			{
				IButtonControl button = (IButtonControl)obj;
				return button.DialogResult == targetDialogResult;
			}

			return false;
		}
		
		#endregion

	}
}
