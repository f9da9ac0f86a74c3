// Stand-in for Janus.Windows.Schedule (commercial library, not available): only the enumeration the code names.
using System;

namespace Janus.Windows.Schedule
{
	public enum VisualStyle
	{
		Standard,
		Office2003,
		VS2005
	}
}
