using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// Tells whether a component is being edited in a forms designer.
	/// </summary>
	public class DesignerDetector
	{
		public static bool IsComponentInDesignMode(IComponent component)
		{
			if (component != null && component.Site != null && component.Site.DesignMode)
				return true;
			return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
		}
	}
}
