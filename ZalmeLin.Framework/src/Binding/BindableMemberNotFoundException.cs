/*
 * An exception for a member that is missing for a given binding type. Name and Component stay
 * available to handlers; the binding type appears only in the message text.
 */
using ZalmeLin.Framework.CommonUtils;
using System.Resources;

namespace ZalmeLin.Framework.Binding
{
	public class BindableMemberNotFoundException: BaseException
	{
        private string name;
        private object component;

        #region Construction
        public BindableMemberNotFoundException(string name, BindingTypes bindingType, object component) :
            base("Member with name \"" + name + "\" and bind type \"" + bindingType + "\" was not found in \"" + component + "\"")
		{
            // Kept so handlers can read them without parsing the message.
            this.name = name;
            this.component = component;
        }
        #endregion
        
        #region Properties
        public string Name
        {
			get
            { 
				return name;
			}
		}

        public object Component
        {
			get
            { 
				return component;
			}
		}

        #endregion
    }
}
