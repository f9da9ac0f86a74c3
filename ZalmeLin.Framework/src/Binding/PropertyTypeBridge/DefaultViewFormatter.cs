/*
 * Formats and parses by returning the given object unchanged, and reports object as its target
 * type, so no conversion occurs.
 */
using System;


namespace ZalmeLin.Framework.Binding.PropertyTypeBridge
{
	public class DefaultViewFormatter : IViewFormatter
	{

		#region IViewFormatter Members

		public object Format(object obj)
		{
			return obj;
		}

		public object Parse(object obj)
		{
			return obj;
		}
		
		public Type TargetType
		{
			get {return typeof(object);}
		}
		#endregion
	}
}
