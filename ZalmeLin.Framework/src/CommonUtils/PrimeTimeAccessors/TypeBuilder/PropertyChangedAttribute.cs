using System;

namespace ZalmeLin.Framework.CommonUtils.PrimeTimeAccessors.TypeBuilder
{
	/// <summary>
	/// Named by the type-builder declarations in Dependencies.cs; nothing in the program builds types with them,
	/// so it has no members.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface)]
	public class PropertyChangedAttribute : Attribute
	{
	}
}
