/*
 * Declares the values used when sending commands to a COM-based HTML editing host: command
 * identifiers, execution options, HRESULT status codes and a command descriptor struct. These
 * types hold no logic, only constant values and a field layout.
 */
using System.Runtime.InteropServices;


namespace ZalmeLin.HtmlEditor.Com {
	/// <summary>
	/// Specifies commands.
	/// </summary>
	enum CommandId {
		IDM_NOACTIVATENORMALOLECONTROLS = 2332,
		IDM_NOACTIVATEDESIGNTIMECONTROLS = 2333,
		IDM_NOACTIVATEJAVAAPPLETS = 2334,
		IDM_NOFIXUPURLSONPASTE = 2335
	}

	/// <summary>
	/// Specifies option to command execution.
	/// </summary>
	enum CommandOption
	{
		/// <summary>
		/// Default.
		/// </summary>
		OLECMDEXECOPT_DODEFAULT        = 0,
		/// <summary>
		/// Prompt.
		/// </summary>
		OLECMDEXECOPT_PROMPTUSER       = 1,
		/// <summary>
		/// Don't prompt.
		/// </summary>
		OLECMDEXECOPT_DONTPROMPTUSER   = 2,
		/// <summary>
		/// Show help.
		/// </summary>
		OLECMDEXECOPT_SHOWHELP         = 3
	}

	/// <summary>
	/// The codes are kept as plain int constants so they can be compared directly with integer
	/// return values. S_OK and S_FALSE are non-negative success codes, and every E_ value has the
	/// high bit set, so it is negative as an int.
	/// </summary>
	struct HRESULT {
		public const int S_OK                    = 0;
		public const int S_FALSE					 = 1;
		/// <summary>
		/// unchecked is required because hex literals such as 0x8000000A exceed int.MaxValue, and
		/// casting them to int in a constant expression would not compile otherwise. The stored
		/// value is the negative two's-complement number.
		/// </summary>
		public const int E_PENDING               = unchecked((int)0x8000000A);
		public const int E_NOTIMPL               = unchecked((int)0x80004001);
		public const int E_NOINTERFACE           = unchecked((int)0x80004002);
		public const int E_POINTER               = unchecked((int)0x80004003);
		public const int E_ABORT                 = unchecked((int)0x80004004);
		public const int E_FAIL                  = unchecked((int)0x80004005);
		public const int E_ACCESSDENIED          = unchecked((int)0x80070005);
		public const int E_HANDLE                = unchecked((int)0x80070006);
		public const int E_INVALIDARG            = unchecked((int)0x80070057);
		public const int E_UNEXPECTED            = unchecked((int)0x8000FFFF);
	}

	/// <summary>
	/// Represents command descriptor.
	/// </summary>
	[ComVisible(true)]
	struct OLECMD {
		/// <summary>
		/// The two 32-bit fields keep their declaration order, because a C# struct defaults to
		/// sequential layout when marshaled.
		/// </summary>
		private int	cmdID;
		private int	cmdf;
	}
}
