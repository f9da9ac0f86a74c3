// Stand-in for the enumerations of Janus.Windows.UI.CommandBars (commercial library, not available).
using System;

namespace Janus.Windows.UI.CommandBars
{
	public enum CommandType
	{
		Command,
		Checkbox,
		Control,
		ControlContainer,
		ControlPopup,
		Label,
		Separator,
		SeparatorItem
	}

	public enum CommandBarType
	{
		ToolBar,
		MenuBar
	}

	public enum CommandStyle
	{
		Default,
		Image,
		Text,
		TextImage
	}

	public enum View
	{
		Default,
		ToolButtonView
	}
}
