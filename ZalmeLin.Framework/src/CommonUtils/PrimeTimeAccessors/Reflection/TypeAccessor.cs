namespace ZalmeLin.Framework.CommonUtils.PrimeTimeAccessors.Reflection
{
	/// <summary>
	/// Named by the type-builder declarations in Dependencies.cs; nothing in the program builds types with them,
	/// so it has no members.
	/// </summary>
	public class TypeAccessor
	{
	}
}
