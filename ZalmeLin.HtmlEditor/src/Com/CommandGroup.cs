/*
 * Exposes a command group identifier as one shared static Guid.
 */
using System;

namespace ZalmeLin.HtmlEditor.Com
{
	internal class CommandGroup
	{		
		public static Guid CGID_MSHTML = new Guid("{DE4BA900-59CA-11CF-9592-444553540000}");
	}
}
