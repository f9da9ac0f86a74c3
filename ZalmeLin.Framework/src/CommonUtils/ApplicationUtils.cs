using System.Threading;


namespace ZalmeLin.Framework.CommonUtils
{
    /// <summary>
    /// Run only one designer instance on a machine, since 
    /// it is not nice to have two instances editing the same file. 
    /// </summary>
    public class ApplicationUtils
    {
        /// <summary>
        /// Creates a new mutex for enforcing single instance of FIX Designer at one time on a single machine. 
        /// </summary>
        private static Mutex mutex = null;
        /// <summary>
        /// When FIX Designer instance already exists, that instance would propably step into foreground, 
        /// and the current one would stop loading. 
        /// </summary>
        /// <returns>true when designer instance already exists.</returns>
        public static bool GetInstanceExists()
        {
            bool createdNew;
            mutex = new Mutex(false, FeatureSet.Features.ApplicationMutexName, out createdNew);
            return !createdNew;
        }
    }
}
