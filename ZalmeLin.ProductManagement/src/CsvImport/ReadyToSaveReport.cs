using ZalmeLin.Framework.BusinessLogic;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// A product read with no critical error, ready to be saved.
	/// </summary>
	public class ReadyToSaveReport : BaseErrorContainer
	{
		public ReadyToSaveReport()
			: base()
		{
		}
	}
}
