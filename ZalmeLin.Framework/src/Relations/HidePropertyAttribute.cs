/*
 * Marker attribute with no data that may be applied only to properties.
 */
using System;

namespace ZalmeLin.Framework.Relations
{
	[AttributeUsage(AttributeTargets.Property)] 
	public class HidePropertyAttribute : Attribute
	{
		public HidePropertyAttribute()
		{
			
		}
	}
}
