// Stand-in for the enumerations of Janus.Windows.ExplorerBar (commercial library, not available).
using System;

namespace Janus.Windows.ExplorerBar
{
	/// <summary>
	/// Enumerations for the explorer bar settings, holding only the members listed.
	/// </summary>
	public enum BackgroundGradientMode
	{
		None,
		Vertical
	}

	public enum BackgroundThemeStyle
	{
		Default,
		Blue,
		BlueSkin,
		Office2007
	}

	public enum BorderStyle
	{
		None,
		FixedSingle,
		Flat,
		FlatRounded,
		RaisedThin,
		SingleLine
	}

	public enum HeaderRoundCorners
	{
		None,
		AllRoundCorners,
		Bottom,
		BottomRight,
		Flat,
		Top,
		XPanderTop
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
		ExplorerBarStandard,
		ExplorerWithText,
		Office2003,
		Office2007
	}
}
