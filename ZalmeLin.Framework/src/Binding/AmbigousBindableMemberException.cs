/*
 * An exception raised when a bound member name is ambiguous. Its message names the member, binding
 * type, component and candidate count; members must not be null, since its Length is read while
 * the message is built.
 */
using ZalmeLin.Framework.CommonUtils;
using System.Resources;

namespace ZalmeLin.Framework.Binding
{
	public class AmbigousBindableMemberException: BaseException
	{
        public AmbigousBindableMemberException(string name, BindingTypes bindingType, object component, object[] members) : 
            base("Member with name \"" + name + "\" and bind type \"" + bindingType + "\" was not found in \"" + component + "\", members count: " + members.Length)
        {
        }
    }
}
