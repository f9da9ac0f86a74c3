using ZalmeLin.Framework.BusinessLogic;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// A category or brand named in the file that doesn't exist yet and will be created.
	/// </summary>
	public class MustBeCreateError : BaseErrorContainer
	{
		public MustBeCreateError(string propertyName)
			: base(propertyName)
		{
		}
	}
}
