using System;
using System.IO;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Hands out the NLog loggers of the classes. Unless an NLog configuration file is found,
	/// the debug log and the error log are written to the user's temporary folder.
	/// </summary>
	public class LogUtils
	{
		#region Fields

		private static readonly string LogFolder = Path.Combine(Path.GetTempPath(), "ZalmeLinLogs");
		private static readonly string debugLogFileName = Path.Combine(LogFolder, "debug.log");
		private static readonly string errorLogFileName = Path.Combine(LogFolder, "error.log");
		private static bool configured = false;

		#endregion

		#region Properties

		/// <summary>
		/// The file the debug log is written to.
		/// </summary>
		public static string DebugLogFileName
		{
			get { return debugLogFileName; }
		}

		/// <summary>
		/// The file the errors are written to.
		/// </summary>
		public static string ErrorLogFileName
		{
			get { return errorLogFileName; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the logger of the given type; it writes what the configuration allows.
		/// </summary>
		public static Logger GetEnabledLoggerFor(Type type)
		{
			return GetEnabledLoggerFor(type.FullName);
		}

		/// <summary>
		/// Gets the logger of the given name; it writes what the configuration allows.
		/// </summary>
		public static Logger GetEnabledLoggerFor(string name)
		{
			EnsureConfigured();
			return LogManager.GetLogger(name);
		}

		/// <summary>
		/// Gets a logger of the given type that writes warnings and errors only: the class's
		/// debug output is switched off.
		/// </summary>
		public static Logger GetDisabledLoggerFor(Type type)
		{
			EnsureConfigured();
			return LogManager.GetLogger("Disabled." + type.FullName);
		}

		private static void EnsureConfigured()
		{
			lock (typeof(LogUtils))
			{
				if (configured)
					return;
				configured = true;
				if (LogManager.Configuration != null)
					return;
				LoggingConfiguration config = new LoggingConfiguration();
				string layout = "${longdate} ${level:uppercase=true} ${logger} ${message} ${exception:format=ToString}";
				FileTarget debugTarget = new FileTarget();
				debugTarget.Name = "debug";
				debugTarget.FileName = debugLogFileName;
				debugTarget.Layout = layout;
				FileTarget errorTarget = new FileTarget();
				errorTarget.Name = "error";
				errorTarget.FileName = errorLogFileName;
				errorTarget.Layout = layout;
				config.AddTarget(debugTarget.Name, debugTarget);
				config.AddTarget(errorTarget.Name, errorTarget);
				config.LoggingRules.Add(new LoggingRule("*", LogLevel.Error, errorTarget));
				LoggingRule disabledRule = new LoggingRule("Disabled.*", LogLevel.Warn, debugTarget);
				disabledRule.Final = true;
				config.LoggingRules.Add(disabledRule);
				config.LoggingRules.Add(new LoggingRule("*", LogLevel.Debug, debugTarget));
				LogManager.Configuration = config;
			}
		}

		#endregion
	}
}
