// Stand-in for Janus.Windows.UI.Dock (commercial library, not available): only the enumeration the code names.
using System;

namespace Janus.Windows.UI.Dock
{
	public enum PanelVisualStyle
	{
		Standard,
		Office2003,
		Office2007,
		ToolBar,
		VS2005
	}
}
