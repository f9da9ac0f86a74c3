/*
 * Four internal states: Start, two documents, then End.
 */
namespace ZalmeLin.ReportManagement
{
    enum State
    {
        Start,
        FirstDocument,
        SecondDocument,
        End
    }
}
