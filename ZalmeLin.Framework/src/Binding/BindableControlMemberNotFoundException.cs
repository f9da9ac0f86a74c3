/*
 * An exception whose message names the missing member and the Control it was looked up in, using
 * the control's ToString text.
 */
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;
using System.Resources;

namespace ZalmeLin.Framework.Binding
{
	public class BindableControlMemberNotFoundException: BaseException
	{
        public BindableControlMemberNotFoundException(string name, Control control) : 
            base("Member with name \"" + name + "\" was not found in \"" + control + "\".")
        {
        }
    }
}
