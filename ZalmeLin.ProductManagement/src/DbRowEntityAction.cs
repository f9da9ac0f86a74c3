/*
 * Numbers the actions on a database row entity, with None as zero and the default.
 */
namespace ZalmeLin.ProductManagement
{
	public enum DbRowEntityAction
	{
		None = 0,
		Edit = 1,
		Insert = 2
	}
}
