using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.Features;

namespace ZalmeLin.Framework.WebsiteService
{
    /// <summary>
    /// This enum holds values for the 'business objectives' option provided in the GUI. This must synchronize with the XML LUCItems value.
    /// </summary>
    public enum BusinessObjectives
    {
        /// <summary>
        /// Always define position 0 as default
        /// </summary>
        Information = 0,

        /// <summary>
        /// The second option
        /// </summary>
        InformationAndProduct = 1,

        /// <summary>
        /// The third option
        /// </summary>
        InformationAndSellProduct = 2,

        MerchandiseOnline = InformationAndProduct,

        ShoppingCart = InformationAndSellProduct,

        Shop = InformationAndSellProduct
    }

    /// <summary>
    /// 'Website Features'.
    /// </summary>
    public interface IWebsiteFeatures : IFeatureService
    {
        /// <summary>
        /// A filter to check if a webpage layout containts a block with given pattern name (By GUID).
        /// </summary>
        /// <param name="patternName">The pattern name.</param>
        bool HasContentBlock(string patternName);

        /// <summary>
        /// A filter to check if a website layout has a webpage with given pattern name (By GUID).
        /// </summary>
        /// <param name="patternName">The pattern name.</param>
        bool HasWebpage(string patternName);

        /// <summary>
        /// The 'business objectives' setting
        /// </summary>
        BusinessObjectives BusinessObjectives { get; }

        /// <summary>
        /// A setting provided by the view.config file
        /// </summary>
        bool PaymentsOnline { get; }

        /// <summary>
        /// Remove all forbidden LUC blocks, from the given webpage
        /// </summary>
        void RemoveForbiddenBlocks(object webpage);

        /// <summary>
        /// Creates the CmsGeneratorContext for the current BusinessObjectives setting, filtering away any forbidden constructs.
        /// </summary>
        ICmsGeneratorContext CreateCmsGeneratorContext(GenerationMode generationMode);
    }
}
