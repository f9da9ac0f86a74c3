/*
 * Wraps one validation message; ToString returns it unchanged, including null, so error lists
 * print the message directly.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Validation;

namespace ZalmeLin.Framework.Validation
{
	public class ValidationError
	{
		private string errorMessage;

		public ValidationError(string errorMessage)
		{
			this.errorMessage = errorMessage;
		}
		
		public override string ToString()
		{
			return this.errorMessage;
		}
	}
}
