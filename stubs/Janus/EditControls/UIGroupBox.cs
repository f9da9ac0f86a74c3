// Stand-in for Janus.Windows.EditControls.UIGroupBox and UIProgressBar (commercial library, not
// available): the Windows Forms group box and progress bar with the Janus style settings stored.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.Dock;

namespace Janus.Windows.EditControls
{
	/// <summary>
	/// A Windows Forms group box and progress bar that store their style settings without drawing
	/// with them; BeginInit and EndInit do nothing.
	/// </summary>
	public class UIGroupBox : GroupBox, ISupportInitialize
	{
		private Color borderColor;

		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; }
		}

		private FrameStyle frameStyle;

		public FrameStyle FrameStyle
		{
			get { return frameStyle; }
			set { frameStyle = value; }
		}

		private bool useThemes;

		public bool UseThemes
		{
			get { return useThemes; }
			set { useThemes = value; }
		}

		private PanelVisualStyle visualStyle;

		public PanelVisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}

		private readonly FormatStyle formatStyle = new FormatStyle();

		public FormatStyle FormatStyle
		{
			get { return formatStyle; }
		}

		private readonly FormatStyle disabledFormatStyle = new FormatStyle();

		public FormatStyle DisabledFormatStyle
		{
			get { return disabledFormatStyle; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class UIProgressBar : ProgressBar
	{
		private Color flatBorderColor;

		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}

		private bool showPercentage;

		public bool ShowPercentage
		{
			get { return showPercentage; }
			set { showPercentage = value; }
		}

		private bool useThemes;

		public bool UseThemes
		{
			get { return useThemes; }
			set { useThemes = value; }
		}

		private UI.VisualStyle visualStyle;

		public UI.VisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}

		private readonly FormatStyle backgroundFormatStyle = new FormatStyle();

		public FormatStyle BackgroundFormatStyle
		{
			get { return backgroundFormatStyle; }
		}

		private readonly FormatStyle progressFormatStyle = new FormatStyle();

		public FormatStyle ProgressFormatStyle
		{
			get { return progressFormatStyle; }
		}
	}
}
