/*
 * Raised when a patch step finds or leaves a data source at a version other than the one expected.
 */
using System;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.DataSource.Exceptions
{
	public class InvalidPatchProcessResultException : BaseException
	{
	
		public InvalidPatchProcessResultException(Version expectedVersion, Version version)
			: base("#invalid_patch_process_result", new object[] { expectedVersion, version }) {}
	}
}
