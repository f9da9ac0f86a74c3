/*
 * Holds one process-wide IFeatures instance behind a lazily created singleton. Initialize must be
 * called before Features is read; otherwise Features throws, except in design mode, where it
 * installs a DesingTimeFeatures instance. Initialize replaces any earlier value, including a
 * design-time one.
 */
using System;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Features;
using System.ComponentModel;

namespace ZalmeLin.Framework
{
    /// <summary>
    /// Central repost to initialize and access our Features factory
    /// </summary>
    public class FeatureSet
    {
        #region Singleton Stuff

        static FeatureSet singletonInstance = null;

        #endregion

        #region Initialization
        public FeatureSet()
        {
        }
        #endregion

        #region Properties

        private static FeatureSet Instance
        {
            get
            {
                if (singletonInstance == null)
                {
                    singletonInstance = new FeatureSet();
                }
                return FeatureSet.singletonInstance;
            }
        }

        public static IFeatures Features
        {
            get
            {
                 if (Instance.features == null)
                 {
                     // Lets controls that read Features work in the designer without a prior
                     // Initialize call.
                     if (WinUtils.IsDesignMode(new Component()))
                     {
                         Instance.features = new DesingTimeFeatures();
                     }
                     else
                     {
                         // Outside design mode a missing Initialize call surfaces here on the
                         // first read.
                         throw new InvalidOperationException("FeatureSet is not initialized");
                     }
                 }
                return Instance.features; 
            }
        }

        public static void Initialize(IFeatures featuresFactories)
        {
            Instance.features = featuresFactories;
        }

        #endregion

        #region members

        /// <summary>
        /// Null until Initialize runs or design mode fills it; it is read only through the static
        /// Features property.
        /// </summary>
        private IFeatures features = null;
        #endregion
    }
}
