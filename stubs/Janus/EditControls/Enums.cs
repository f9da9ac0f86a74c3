// Stand-in for the enumerations of Janus.Windows.EditControls (commercial library, not available).
using System;

namespace Janus.Windows.EditControls
{
	public enum ComboStyle
	{
		Combo,
		DropDownList
	}

	public enum FrameStyle
	{
		Frame,
		None
	}
}
