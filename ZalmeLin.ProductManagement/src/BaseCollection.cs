namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Named by a declaration of the first version that nothing in the program uses, so it has no members.
	/// </summary>
	public class BaseCollection
	{
	}
}
