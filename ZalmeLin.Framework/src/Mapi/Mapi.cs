/*
 * Stand-in for the Windows Simple MAPI session (mapi32.dll), which has no counterpart here. It
 * collects the recipients and attachments and, on Send, hands the message to the desktop's mail
 * program as a mailto: address (recipients, subject and body) through the desktop's opener,
 * xdg-open, since Mono's shell execute hands no address on. A mailto: address carries no
 * files, so attachments are not sent; their names are logged.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Mapi
{
	/// <summary>
	/// A mail session: log on, add recipients and attachments, send, log off.
	/// </summary>
	public class Mapi
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(Mapi));

		private bool loggedOn = false;
		private ArrayList recipients = new ArrayList();
		private ArrayList ccRecipients = new ArrayList();
		private ArrayList attachments = new ArrayList();
		private string error = string.Empty;

		/// <summary>
		/// The error of the last call that failed.
		/// </summary>
		public string Error
		{
			get { return error; }
		}

		public bool Logon(IntPtr ownerWindow)
		{
			loggedOn = true;
			error = string.Empty;
			return true;
		}

		public void Logoff()
		{
			loggedOn = false;
			Reset();
		}

		public void Attach(string fileName)
		{
			attachments.Add(fileName);
		}

		/// <summary>
		/// Adds a recipient; the address may carry a transport prefix such as "SMTP:".
		/// </summary>
		public void AddRecip(string name, string address, bool cc)
		{
			int colon = address.IndexOf(':');
			string plainAddress = colon >= 0 ? address.Substring(colon + 1) : address;
			(cc ? ccRecipients : recipients).Add(plainAddress);
		}

		/// <summary>
		/// Hands the message to the mail program; false, with <see cref="Error"/> set, when that fails.
		/// </summary>
		public bool Send(string subject, string body)
		{
			if (!loggedOn)
			{
				error = "Not logged on.";
				return false;
			}
			StringBuilder url = new StringBuilder("mailto:");
			url.Append(String.Join(",", (string[])recipients.ToArray(typeof(string))));
			url.Append("?subject=").Append(Uri.EscapeDataString(subject == null ? string.Empty : subject));
			url.Append("&body=").Append(Uri.EscapeDataString(body == null ? string.Empty : body));
			if (ccRecipients.Count > 0)
				url.Append("&cc=").Append(String.Join(",", (string[])ccRecipients.ToArray(typeof(string))));
			foreach (string attachment in attachments)
			{
				Logger.Warn("The attachment {0} can't go with a mailto: message.", attachment);
			}
			try
			{
				Process.Start("xdg-open", url.ToString());
				Reset();
				return true;
			}
			catch (Exception e)
			{
				Logger.WarnException("Send failed", e);
				error = e.Message;
				return false;
			}
		}

		private void Reset()
		{
			recipients.Clear();
			ccRecipients.Clear();
			attachments.Clear();
		}
	}
}
