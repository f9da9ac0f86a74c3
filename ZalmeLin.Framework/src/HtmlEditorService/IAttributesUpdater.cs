/*
 * Declares an entity that updates the HTML attributes of one element name, given a CMS generator
 * context.
 */
namespace ZalmeLin.Framework.HtmlEditorService{
	using EntityFlow;

	public interface IAttributesUpdater : IEntityObject{
		void Update(CmsService.ICmsGeneratorContext context, IHtmlAttributeCollection attributes);
		string ElementName{get;}
    }
}
