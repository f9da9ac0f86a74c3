/*
 * Builds order requests on top of the Http base class. Each string property reads or writes one
 * named entry of the inherited Parameters collection. Static helpers convert dates to and from a
 * fixed "yyyy-MM-dd HH:mm:ss" server format and format dates for display. They also keep the last
 * order download time in the active catalogue's settings.
 */
using System;
using System.Globalization;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement;
using ZalmeLin.TemplateManagement;
using ZalmeLin.Framework.CommonUtils;

using NLog;

namespace ZalmeLin.Integration.Orders
{
	#region Class HttpOrder
	public class HttpOrder : Http
	{
		/// <summary>
		/// Key names under which the properties below store their values in Parameters.
		/// </summary>
		private readonly string Hostname = "hostName";
		private readonly string Shopdigest = "shopDigest";
		private readonly string Sstartdate = "startDate";
		private readonly string Enddate = "endDate";
		private readonly string Stat = "status";
		private readonly string Onlynew = "onlyNew";

		#region HttpOrder
		public HttpOrder()
		{
		}
		#endregion

		#region Parameters
		/// <summary>
		/// The getter returns null when the key was never set. The setter overwrites an existing
		/// entry or adds a new one, so Add never meets a duplicate key. The other properties follow
		/// the same pattern.
		/// </summary>
		public string ShopDigest
		{
			get
			{
				if(Parameters.ContainsKey(Shopdigest))
					return (string) Parameters[Shopdigest];
				else 
					return null;
			}
			set
			{
				if(Parameters.ContainsKey(Shopdigest))
					Parameters[Shopdigest] = value;
				else
					Parameters.Add(Shopdigest,value);
			}
		}

		public string StartDate
		{
			get
			{
				if(Parameters.ContainsKey(Sstartdate))
					return (string) Parameters[Sstartdate];
				else 
					return null;
			}
			set
			{
				if(Parameters.ContainsKey(Sstartdate))
					Parameters[Sstartdate] = value;
				else
					Parameters.Add(Sstartdate,value);
			}
		}

		public string EndDate
		{
			get
			{
				if(Parameters.ContainsKey(Enddate))
					return (string) Parameters[Enddate];
				else 
					return null;
			}
			set
			{
				if(Parameters.ContainsKey(Enddate))
					Parameters[Enddate] = value;
				else
					Parameters.Add(Enddate,value);
			}
		}
		
		public string Status
		{
			get
			{
				if(Parameters.ContainsKey(Stat))
					return (string) Parameters[Stat];
				else 
					return null;
			}
			set
			{
				if(Parameters.ContainsKey(Stat))
					Parameters[Stat] = value;
				else
					Parameters.Add(Stat,value);
			}
		}

		public string HostNameParameter
		{
			get
			{
				if(Parameters.ContainsKey(Hostname))
					return (string) Parameters[Hostname];
				else 
					return null;
			}
			set
			{
				if(Parameters.ContainsKey(Hostname))
					Parameters[Hostname] = value;
				else
					Parameters.Add(Hostname,value);
			}
		}

		public string OnlyNew
		{
			get
			{
				if(Parameters.ContainsKey(Onlynew))
					return (string) Parameters[Onlynew];
				else 
					return null;
			}
			set
			{
				if(Parameters.ContainsKey(Onlynew))
					Parameters[Onlynew] = value;
				else
					Parameters.Add(Onlynew,value);
			}
		}

		#endregion
		#region DateTime and String
		/// <summary>
		/// Converts DateTime to string for web server
		/// </summary>
		/// <param name="date">DateTime</param>
		/// <returns>Date in string</returns>
		public static string DateTimeToServerString(DateTime date)
		{
			// The fixed pattern and en-US culture keep the text independent of the machine's
			// regional settings. HH is 24-hour, so hour 14 is written as "14", not "02".
			IFormatProvider fmt = new CultureInfo("en-US", true);
			return date.ToString("yyyy-MM-dd HH:mm:ss", fmt);
		}
		
		/// <summary>
		/// Converts string to DateTime for web server
		/// </summary>
		/// <param name="date">string</param>
		/// <returns>Date in DateTime</returns>
		public static DateTime ServerStringToDateTime( string date )
		{
			DateTime dtDate;
			try
			{
				IFormatProvider fmt = new CultureInfo("en-US", true);
				// ParseExact needs exactly the pattern written by DateTimeToServerString. Null,
				// empty or differently shaped text throws and is handled by the catch.
				dtDate = DateTime.ParseExact(date, "yyyy-MM-dd HH:mm:ss", fmt);
			}
			catch(Exception exc)
			{
				Logger.WarnException( "ServerStringToDateTime Failed", exc );
				// After logging a warning the current time is returned, so callers always receive
				// a value instead of an exception.
				dtDate = DateTime.Now;
			}

			return dtDate;
		}

		/// <summary>
		/// Converts date to string
		/// </summary>
		/// <param name="date">date to convert</param>
		/// <returns>output date string</returns>
		public static string DateTimeToString(DateTime date)
		{
						// Years before 2005, including default(DateTime) with year 1, are shown as
						// the localized never_download text. Other dates use the current culture's
						// month abbreviation in "dd-MMM-yyyy, HH:mm".
						if(date.Year < 2005)
							return ResourceMgr.GetRS(typeof(HttpOrder), "never_download");
						else
							return date.ToString("dd-MMM-yyyy, HH:mm");
		}

		/// <summary>
		/// Gets/Sets last download date
		/// </summary>
		public static DateTime LastDownload
		{
			get
			{
				// Reads the stored text on each access. If the text is missing or malformed,
				// ServerStringToDateTime yields the current time.
				Settings setting = Catalogue.ActiveInstance.GetSettings();
				return ServerStringToDateTime(setting.LastOrderDownloadDate);
			}
		
			set
			{
				// Stores the value in server format and saves the settings on every assignment.
				Settings setting = Catalogue.ActiveInstance.GetSettings();
				setting.LastOrderDownloadDate = DateTimeToServerString(value);
				setting.Save(true);
			}
		}

		#endregion

		/// <summary>
		/// Logger that ServerStringToDateTime uses to report parse failures.
		/// </summary>
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof( HttpOrder));
	}
	#endregion
}
