/*
 * The other half of StyleManager: gives a control the manager's visual style through the
 * control's own VisualStyle property, converted to the style enum that property takes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ZalmeLin.Framework.Components
{
	public partial class StyleManager
	{
		private void ApplyVisualStyle(Control ctrl)
		{
			PropertyInfo property = ctrl.GetType().GetProperty("VisualStyle", BindingFlags.Instance | BindingFlags.Public);
			if (property == null || !property.CanWrite)
				return;
			Type styleType = property.PropertyType;
			object style = null;
			if (styleType == typeof(Janus.Windows.GridEX.VisualStyle))
				style = this.visualStyle;
			else if (styleType == typeof(Janus.Windows.UI.VisualStyle))
				style = ConvertVisualStyle2UI(this.visualStyle);
			else if (styleType == typeof(Janus.Windows.UI.Dock.PanelVisualStyle))
				style = ConvertVisualStyle2Panel(this.visualStyle);
			else if (styleType == typeof(Janus.Windows.CalendarCombo.VisualStyle))
				style = ConvertVisualStyle2CalendarCombo(this.visualStyle);
			else if (styleType == typeof(Janus.Windows.UI.Tab.TabVisualStyle))
				style = ConvertVisualStyle2Tab(this.visualStyle);
			else if (styleType == typeof(Janus.Windows.Schedule.VisualStyle))
				style = ConvertVisualStyle2Scedule(this.visualStyle);
			if (style != null)
				property.SetValue(ctrl, style, null);
		}
	}
}
