/*
 * Contract for a content block pattern. It exposes the pattern's layout information, the editor
 * page and controller class names used when editing, and whether it is editable. It also says how
 * its XSLT is produced and builds that XSLT from a generation configuration element, with a flag
 * for the proxy form. CompatibleWith compares it with another pattern.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Exceptions;

using ZalmeLin.TemplateManagement.Layout;

namespace ZalmeLin.TemplateManagement
{
	public interface IContentBlockPattern : IPattern
	{
		#region Layout related
		ICoreLayoutInformation CoreLayoutInformation		{ get; }
		ITemplateLayoutInformation TemplateLayoutInformation	{ get; }
		#endregion
		#region Wizard

		string EditorPageClassName 		{ get; }
		string EditorControllerClassName	{ get; }
		bool IsEditable				{ get; }
		#endregion
		#region Xslt related
		bool IsDynamicXslt			{ get; }
		PatternXsltTypes XsltType			{ get; }

		string CreateContentBlockXslt(System.Xml.XmlElement generationConfiguration, bool proxy);
		#endregion
		#region Other
		bool CompatibleWith(IContentBlockPattern other);
		bool AllowAddRemove {	get; }

		#endregion
	}
}
