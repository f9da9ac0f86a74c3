/*
 * Contract for a page generator. It can be reset and can take extra XSLT fragments, as XML nodes
 * or as text. It turns XML page data, plus the lists of used content block and webpage patterns,
 * into a string for a generation type.
 */
using System.Collections;
using System.Xml;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Exceptions;


namespace ZalmeLin.TemplateManagement
{
	#region Interfaces
	public interface IPageGenerator
	{
        void Reset();
        void AddExplicitTransformation(XmlNode xsltFragment);
        void AddExplicitTransformation(string xsltFragment);
        string Generate(XmlDocument data, IList usedContentBlockPatterns, IList usedWebpagePatterns, GenerationTypes generationType);
    }
	#endregion
}
