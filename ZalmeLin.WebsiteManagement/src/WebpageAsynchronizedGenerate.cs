/*
 * Generates the local preview of one page as an asynchronous task. Generation is tried at most
 * MaxWriteTryingCount times, with a one-second pause after each failure. A thread abort ends the
 * task quietly. With Debug enabled in the application settings, the first failure is rethrown. Two
 * tasks for the same page compare equal.
 */
using System;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Operations;
using ZalmeLin.Framework.Asynchronized;
using System.Threading;
using NLog;

namespace ZalmeLin.WebsiteManagement
{	
	public class WebpageAsynchronizedGenerate : AbstractOperation, IAsynchronizedTask
	{
		private Webpage page;
		private static Logger Logger = LogUtils.GetEnabledLoggerFor (typeof (WebpageAsynchronizedGenerate));
		private static int MaxWriteTryingCount = 2;		
		
		public WebpageAsynchronizedGenerate(Webpage page)
		{
			this.page = page;
		}
		
		protected override void PerformOperation()
		{
			System.Uri uri = page.LocalPreviewUri;
			Logger.Info ("WebpageAsynchronizedGenerate Uri {0}", uri);
			// With a count of 2, a failure at i = 0 is logged, followed by a sleep and a retry at
			// i = 1. If that also fails, the loop ends after its sleep and no exception escapes.
			for (int i = 0; i< MaxWriteTryingCount; i++)
			{
				try
				{					
					page.GenerateLocalPreview ();
					Logger.Info ("WebpageAsynchronizedGenerate Succeeded. Uri {0}, Try number {1}", uri, i);
				}
				catch (Exception e)
				{
					// An aborted thread stops at once, with no retry or logging.
					if (ExceptionUtils.IsThreadAbortException (e))
						return;

					if (Framework.CommonUtils.Settings.SettingsUtils.ApplicationSettings.Debug)					
						throw;

					Logger.Info ("WebpageAsynchronizedGenerate Failed. Uri {0}, Try number {1}, Exception {2}", uri, i, e);
					//Can not use the file
					//wait may be file was removes
					Thread.Sleep (1000);
					continue;
				}
				// This is reached only after a successful generation and stops further attempts.
				break;
			}
			GC.Collect();
		}
		#region	Overrided from System.Object
		public override bool Equals(object obj)
		{
			// Tasks are equal when they hold the same page instance.
			return (obj is WebpageAsynchronizedGenerate) && (page == ((WebpageAsynchronizedGenerate)obj).page);
		}

		public override int GetHashCode()
		{
			// A constant hash stays consistent with Equals, which compares only the page
			// reference.
			return 0;
		}
		#endregion

		#region	Properties
		public Webpage Page
		{
			get{ return page; }
		}
		#endregion
		public override System.String ToString()
		{
			return "Preview Page Generation: " + (page != null ? page.Name : "NULL");
		}		
	}
}
