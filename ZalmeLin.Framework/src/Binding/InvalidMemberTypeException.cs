/*
 * An exception for a bound member whose type does not implement or extend the required type.
 */
using System;
using System.ComponentModel;
using ZalmeLin.Framework.CommonUtils;
using System.Resources;

namespace ZalmeLin.Framework.Binding
{
	public class InvalidMemberTypeException: BaseException
	{
        #region Construction
        /// <summary>
        /// Binding type is fixed to Property, and the component type comes from the descriptor.
        /// </summary>
        public InvalidMemberTypeException(PropertyDescriptor propertyDescriptor, Type requiredType) : 
            this(propertyDescriptor.Name, BindingTypes.Property, propertyDescriptor.ComponentType, requiredType)
		{
        }

        public InvalidMemberTypeException(
            string name, 
            BindingTypes bindingType,
            Type componentType, 
            Type requiredType) :
            base("Member with name \"" + name + "\" and bind type \"" + bindingType + 
                "\" in type \"" + componentType + "\" do not implement (extend) type \"" + requiredType + "\"")
		{
		}
        #endregion
	}
}
