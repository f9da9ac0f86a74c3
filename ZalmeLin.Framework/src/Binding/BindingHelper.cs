/*
 * Caches one BindingInformation per Type in a static Hashtable, building it on first request;
 * Refresh drops the entry so the next request rebuilds it from the current type descriptors.
 */
using System;
using System.Collections;


using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.CommonUtils;


namespace ZalmeLin.Framework.Binding
{
	public class BindingHelper
	{
		static Hashtable informations = new Hashtable();
		
		public BindingHelper()
		{}

		public static BindingInformation GetBindingInformation(Type type)
		{
			BindingInformation info = (BindingInformation)informations[type];
			if (info == null)
			{
				info = new BindingInformation(type);
				informations.Add(info.Type, info);
			}
			
			return info;
		}

		public static BindingInformation GetBindingInformation(object obj)
		{
			// Uses the runtime type, so an instance of a derived type gets its own entry.
			return GetBindingInformation(obj.GetType());
		}


		public static void Refresh(Type type)
		{
			informations.Remove(type);
		}

	}
}
