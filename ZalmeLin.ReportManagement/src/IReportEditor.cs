/*
 * Exposes printing a report and showing its print preview.
 */
namespace ZalmeLin.ReportManagement
{
	public interface IReportEditor
	{
        void Print();
        void PrintPreview();
	}
}
