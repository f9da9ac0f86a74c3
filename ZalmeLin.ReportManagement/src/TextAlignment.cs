/*
 * Left or right alignment given with each DocumentString.
 */
namespace ZalmeLin.ReportManagement
{
    public enum TextAlignment
    {
        Left,
        Right,
    }
}
