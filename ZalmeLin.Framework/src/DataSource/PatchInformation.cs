/*
 * Describes one patch step from FromVersion to ToVersion and creates the patch object for it by
 * class name.
 */
using System;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

using NLog;

namespace ZalmeLin.Framework.DataSource
{
	public class PatchInformation : EntityObject, IPatchInformation
	{
		private string fromVersion;
		private string toVersion;

		private string patchClassName;

		public Version FromVersionObj
		{
			// The string is parsed with System.Version on each access, so a null or malformed
			// value throws here rather than when it is set.
			get { return new Version(fromVersion); }
		}

		public Version ToVersionObj
		{
			get { return new Version(toVersion); }
		}

		public string FromVersion
		{
			get { return fromVersion; }
			set { fromVersion = value; }
		}

		public string ToVersion
		{
			get { return toVersion; }
			set { toVersion = value; }
		}

		public string PatchClassName
		{
			get { return patchClassName; }
			set { patchClassName = value; }
		}

		public IPatch Create(IDataSource dataSource)
		{
			IPatch patch = (IPatch)ReflectionUtils.CreateObject(patchClassName, typeof(IPatch));
			// The patch gets the data source before it is returned, so its Preparing hook has
			// already run.
			patch.Initialize(dataSource);

			return patch;
		}


		public PatchInformation()
		{
		}
	}
}
