using System;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.Framework.HtmlEditorService
{
	/// <summary>
	/// What an html editor works with: the owner of the media its text refers to and the context
	/// that resolves the managed values (media references) of the text while it is edited.
	/// </summary>
	public class HtmlEditorConfiguration
	{
		private IMediaOwner mediaOwner;
		private ICmsGeneratorContext cmsGeneratorContext;

		public HtmlEditorConfiguration(IMediaOwner mediaOwner)
		{
			this.mediaOwner = mediaOwner;
		}

		public IMediaOwner MediaOwner
		{
			get { return mediaOwner; }
		}

		/// <summary>
		/// Context of the active website for editing, created on first use.
		/// </summary>
		public ICmsGeneratorContext CmsGeneratorContext
		{
			get
			{
				if (cmsGeneratorContext == null)
				{
					cmsGeneratorContext = FeatureSet.Features.WebsiteFeatures.CreateCmsGeneratorContext(GenerationMode.ForEditing);
				}
				return cmsGeneratorContext;
			}
		}

		/// <summary>
		/// The html with its media references brought up to date by the context.
		/// </summary>
		public string RefreshMediaReferences(string html)
		{
			return CmsGeneratorContext.RefreshManagedHtmlValues(html);
		}
	}
}
