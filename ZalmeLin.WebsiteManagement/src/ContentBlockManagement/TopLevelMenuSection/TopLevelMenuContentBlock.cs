/*
 * Content block that builds its XML through an aggregated BrandsContentBlock created in the
 * constructor.
 */
using System.Xml;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

using ZalmeLin.Registration;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.BrandsSection;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.TopLevelMenuSection
{
	public class TopLevelMenuContentBlock: ContentBlock
	{
        ContentBlock impl = null;

		public TopLevelMenuContentBlock():base()
		{
			impl = CreateAggregatedBlock(typeof (BrandsContentBlock));
		}

		public override System.Xml.XmlElement DataToXml( ICmsGeneratorContext context )
		{
			// Copies this block's current pattern name just before each call, so the inner block's
			// output follows any change to PatternName.
			impl.PatternName = this.PatternName;

			return impl.DataToXml( context );
        }
	}
}
