// Stand-in for the enumerations of Janus.Windows.ButtonBar (commercial library, not available).
using System;

namespace Janus.Windows.ButtonBar
{
	public enum Alignment
	{
		Near,
		Center,
		Far
	}

	public enum BackgroundGradientMode
	{
		None,
		Vertical,
		DiagonalRight,
		ForwardDiagonal
	}

	public enum BorderStyle
	{
		None,
		Dotted,
		Solid
	}

	public enum ButtonBarView
	{
		LargeIcon,
		SmallIcon,
		OutlookNavigationPane
	}

	public enum DragMode
	{
		None,
		WhenSelected
	}

	public enum DragStyle
	{
		Group,
		PreviewDragBND
	}

	public enum GroupAppearance
	{
		Tabs,
		FlatBorderless,
		ItemPane
	}

	public enum SelectionArea
	{
		Group,
		ActiveGroup
	}

	public enum ThemedArea
	{
		None,
		All
	}

	public enum TriState
	{
		Empty,
		True,
		False
	}

	public enum VisualStyle
	{
		Standard,
		Office2003,
		Outlook2003
	}
}
