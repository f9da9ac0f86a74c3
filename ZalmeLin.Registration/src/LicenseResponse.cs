/*
 * Immutable result of a licence check holding the server's message, message type, URLs and
 * validation date. IsSuccess derives the outcome from the message alone, and ToString formats
 * every value into multi-line text.
 */
using System;
using System.ComponentModel;

using ZalmeLin.Framework.CommonUtils;
using NLog;

namespace ZalmeLin.Registration
{
	public class LicenseResponse 
	{
		private string message;
		private string messageType;
		private string url;
		private string confirmUrl;
		private DateTime validationDate;

		private readonly string SuccessMessage = "PROCEED";
		private readonly string FailMessage = "CANCEL";

		public LicenseResponse(string message,
                               string messageType, 
		                       string url, 
		                       string confirmUrl, 
							   DateTime validationDate)
		{
			this.message = message;
			this.messageType = messageType;
			this.url = url;
			this.confirmUrl = confirmUrl;
			this.validationDate = validationDate;
		}

		public string ConfirmUrl
		{
			get
			{
				return confirmUrl;
			}
		}

		public DateTime ValidationDate
		{
			get
			{
				return validationDate;
			}
		}

		public string MessageType
		{
			get
			{
				return this.messageType;
			}
		}

		public string Message
		{
			get
			{
				return message;
			}
		}

		public bool IsSuccess
		{
			get
			{
				if(this.message == null) return false;
				// The message is upper-cased first, so "proceed" and "Proceed" both count as
				// success. Any other text, for example "CANCEL", gives false, and a null message
				// returns false before ToUpper could throw.
				return (message != null && this.message.ToUpper().Equals(this.SuccessMessage));
			}
		}

		public string Url
		{
			get
			{
				return url;
			}
		}

		public override string ToString()
		{
			// Each value goes on its own line, separated by CR LF, and IsSuccess is printed first
			// as True or False.
			String retVal = String.Format(
				"Is success = {0}\r\nCheck License details:\r\n" + "message = {1},\r\nmessageType = {2},\r\nurl = {3},\r\n" + "confirmUrl = {4},\r\nvalidationDate = {5},\r\n",
				IsSuccess, 
				this.message, 
				this.messageType, 
				this.url, 
				this.confirmUrl, 
				this.validationDate);
			return retVal;
		}
	}
}
