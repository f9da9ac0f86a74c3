using ZalmeLin.Framework.Features;

namespace ZalmeLin.Framework.WebsiteService
{
    /// <summary>
    /// Defines the geo-location feature.
    /// </summary>
    public enum SellRegion
    {
        /// <summary>
        /// UK
        /// </summary>
        Uk,

        /// <summary>
        /// UK and Europe
        /// </summary>
        UkAndEurope,

        /// <summary>
        /// UK and Europe and US
        /// </summary>
        UkAndEuropeAndUs,

        /// <summary>
        /// WorldWide
        /// </summary>
        WorldWide,

        UnitedStates,

        WorldOverExcludingCanada,

        UnitedKingdom = Uk,

        All = WorldWide,
    }
}
