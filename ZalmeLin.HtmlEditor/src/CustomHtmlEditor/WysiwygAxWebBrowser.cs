using System.Windows.Forms;
using AxSHDocVw;


namespace ZalmeLin.HtmlEditor.CustomHtmlEditor
{
    /// <summary>
    /// WysiwygAxWebBrowser differs from AxWebBrowser
    /// </summary>
    public class WysiwygAxWebBrowser : AxWebBrowser
    {
    }
}
