/*
 * Collects validation errors from string and integer checks and, on request, throws them all as
 * one ValidationException. Each check delegates to StringUtils, which returns a message, and
 * ProcessCheck adds an error only when that message is non-empty.
 */
using System;
using System.Text;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Validation;

namespace ZalmeLin.Framework.Validation
{
	public class ValidationErrorCollection : ListEntityObject
	{
		private Type resourceBaseType;

		/// <summary>
		/// The resource type is kept to look up the header and separator texts when the exception
		/// is built.
		/// </summary>
		public ValidationErrorCollection(Type resourceBaseType) : base(typeof(ValidationError), false)
		{
			this.resourceBaseType = resourceBaseType;
		}

		#region public methods

		public void CheckStringValue(string val, bool maybeEmpty, int maxlength, params string[] errormsgs)
		{
			this.ProcessCheck(StringUtils.CheckStringValue(val, maybeEmpty, maxlength, errormsgs));
		}

		/// <summary>
		/// проваливает валидацию, если не число, не в диапазоне
		/// Контролространение введенного целого значения
		/// </summary>
		/// <param name="val">что контролироватся</param>
		/// <param name="min">минимальное значение</param>
		/// <param name="max">максимаьное значение</param>
		/// <param name="errormsg">текст сообщения при неудаче валидации</param>
		public void CheckIntValue(int val, int min, int max, string errormsg)
		{
			this.ProcessCheck(StringUtils.CheckIntValue(val, min, max, errormsg));
		}


		private void ProcessCheck(string erorrMessage)
		{
			if (!StringUtils.IsEmpty(erorrMessage))
			{
				this.InternalAdd(new ValidationError(erorrMessage));
			}
		}

		public void ThrowExceptionIfHasErrors(string messageBegin, string messageSeparator)
		{
			if (this.Count == 0)
			{
				return;
			}
			StringBuilder errors = new StringBuilder();
			// Both arguments are resource keys, not literal text. With header text "H", separator
			// "- " and errors "A" and "B", the message is "H\n- A\n- B\n".
			errors.Append(ResourceMgr.GetRS(this.resourceBaseType, messageBegin));
			errors.Append("\n");
			foreach (ValidationError error in this)
			{
				errors.AppendFormat("{0}{1}\n", ResourceMgr.GetRS(this.resourceBaseType, messageSeparator), error);
			}
			throw new ValidationException(errors.ToString());
		}

		#endregion
	}
}
