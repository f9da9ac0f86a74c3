/*
 * Looks up localized strings per assembly, caching one ResourceManager per assembly in a static
 * Hashtable. On a cache miss, GetRS first lets ResolveResourceManager subscribers supply a
 * manager, and otherwise builds one for the "<assembly name>.Strings" resource base. A string
 * missing from any other assembly is retried against this framework's own assembly, and if it is
 * still missing, the key itself is returned. SetLanguage changes only the current thread's UI
 * culture.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Collections;
using System.Reflection;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework
{
	public class ResolveResourceManagerEventArgs : EventArgs
	{
		private ResourceManager resourceManager;
		private System.Reflection.Assembly assembly;

		public ResolveResourceManagerEventArgs(System.Reflection.Assembly assembly) :base()
		{
			this.assembly = assembly;
		}

		public ResourceManager ResourceManager
		{
			get { return this.resourceManager; }
			set { this.resourceManager = value; }
		}

		public System.Reflection.Assembly Assembly
		{
			get { return this.assembly; }
		}
	}

	public class ResourceMgr
	{
		public static event ResolveResourceManagerEventHandler ResolveResourceManager;
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(ResourceMgr));
		/// <summary>
		/// Keys are Assembly objects and values are ResourceManager instances; entries are shared
		/// by all threads and are never removed.
		/// </summary>
		protected static Hashtable resourceManagers = new Hashtable();

		public static string GetRS(Assembly callingAssembly, string name)
		{
			ResourceManager resources = (ResourceManager)resourceManagers[callingAssembly];
			if (resources == null)
			{
				ResolveResourceManagerEventArgs resolveResourceManagerEventArgs = null;
				if (ResolveResourceManager != null)
				{
					resolveResourceManagerEventArgs = new ResolveResourceManagerEventArgs(callingAssembly);
					// The sender is the ResourceManager type, not this class. A handler supplies a
					// manager by setting e.ResourceManager, and the last handler to set it wins.
					ResolveResourceManager(typeof(ResourceManager), resolveResourceManagerEventArgs);
					resources = resolveResourceManagerEventArgs.ResourceManager;
				}
				if (resources == null)
				{
					try
					{
						resources = new ResourceManager(callingAssembly.GetName().Name + ".Strings", callingAssembly);
					}
					catch (Exception ex)
					{
						Logger.WarnException("Resource Manager is Not found.", ex);
						// Returning here skips caching, so the next call for this assembly tries
						// to build the manager again.
						return name;
					}
				}
				resourceManagers[callingAssembly] = resources;
			}
			string value = string.Empty;
			try
			{
				value = resources.GetString(name);
			}
			catch (Exception ex)
			{
				Logger.WarnException("Resource Manager is Not fount.", ex);
				return name;
			}
			// The recursion stops because the second call passes the framework assembly, which
			// fails this test.
			if (value == null && callingAssembly != typeof(ResourceMgr).Assembly)
			{
				return GetRS(typeof(ResourceMgr), name);
			}

			if (value == null)
			{
				Logger.Info("Resource '{0}' Not Found.", name);
				return name;
			}

			return value;
		}

		public static string GetRS(Type callingType, string name)
		{
			System.Reflection.Assembly callingAssembly = callingType.Assembly;

			return GetRS(callingAssembly, name);
		}

		public static void SetLanguage(string language, string culture)
		{
			if (ObjectUtils.NotEmpty(language) && ObjectUtils.NotEmpty(culture))
			{
				// For example, ("EN", "us") gives the culture name "en-US".
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(language.ToLower() + "-" + culture.ToUpper());
			}
		}
	}
}
