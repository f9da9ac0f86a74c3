/*
 * Raised when the patch chain cannot reach the target version; it carries both versions and the
 * schema id.
 */
using System;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.DataSource.Exceptions
{
	public class CannotPatchDataException : BaseException
	{
	
		public CannotPatchDataException(Version fromVersion, Version toVersion, string dataSchemaId)
			: base("#cannot_patch_data", new object[] { fromVersion, toVersion, dataSchemaId }) {}
	}
}
