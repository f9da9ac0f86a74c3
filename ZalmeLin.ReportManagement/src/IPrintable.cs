/*
 * Contract for items that measure and paint themselves from PaintData and report whether more
 * pages remain.
 */
using System.Drawing;

namespace ZalmeLin.ReportManagement
{
    /// <summary>
    /// Summary description for IPrintable.
    /// </summary>
    public interface IPrintable
    {
        SizeF Measure(PaintData paintData);
        void Paint(PaintData paintData);
        bool HasMorePages{ get; set; }
        int Top {get;}
    }
}
