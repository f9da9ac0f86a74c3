/*
 * Property-only marker; UserSettings applies it to its nested settings properties.
 */
using System;

namespace ZalmeLin.Framework.Relations
{
	[AttributeUsage(AttributeTargets.Property)] 
	public class PartOfCompositeEntity : Attribute
	{
		public PartOfCompositeEntity()
		{
		}
	}
}
