/*
 * Wraps a failure from opening or saving a website in an exception carrying a resource message
 * key. The detail text passed to the base is the InnerMessage of a CoreTaskOperationException when
 * the wrapped exception is one, otherwise its Message.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow.Exceptions;

namespace ZalmeLin.LogicManagement
{
	/// <summary>
	/// Summary description for CannotOpenWebsiteException.
	/// </summary>
	public class CannotOpenWebsiteException : BaseException
	{
		public CannotOpenWebsiteException(Exception ex) : base(
			"#cannot_open_website", 
			ex, 
			(ex is CoreTaskOperationException ? ((CoreTaskOperationException)ex).InnerMessage : ex.Message)
		)
		{}
	}

	/// <summary>
	/// Summary description for CannotSaveWebsiteException.
	/// </summary>
	public class CannotSaveWebsiteException : BaseException
	{
		public CannotSaveWebsiteException(Exception ex) : base(
			"#cannot_save_website", 
			ex, 
			(ex is CoreTaskOperationException ? ((CoreTaskOperationException)ex).InnerMessage : ex.Message)
		)
		{}
	}
}
