using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.TemplateManagement
{
	/// <summary>
	/// The template gallery as the websites use it.
	/// </summary>
	public interface ITemplateManager
	{
		TemplateCollection Templates { get; }
		ITemplate Extract(ITemplateDescriptor templateDescriptor);
		bool IsValide(ITemplateDescriptor abstractTemplate);
		TemplateCollection GetCompatibilitiesTemplates(TemplateInformation templateInfo);
		void CheckAndInstallUnpackedTemplate(UnpackedWebsiteFiles unpackedWebsiteFiles);
	}
}
