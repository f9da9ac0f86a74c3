/*
 * Extends every Control on its form with a UseCommonStyle flag and pushes its BackColor,
 * ForeColor, Font and VisualStyle onto the controls that set it. Changing any of those four
 * properties reapplies them to all controls, while setting the flag applies them to that one
 * control. Controls come from the site's container when the manager is sited, otherwise from those
 * gathered by CanExtend and SetUseCommonStyle. Read loads the properties from XML by matching
 * child element names to property names through reflection. It converts the text to Color, Font or
 * VisualStyle, then reapplies everything.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Janus.Windows.GridEX;
using Janus.Windows.UI;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;
using Janus.Windows.CalendarCombo;
using Janus.Windows.Schedule;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Components
{
	/// <summary>
	/// Intermediary between framework and main application that give the ability to configure basic visual style of the framework.
	/// </summary>
	[ProvideProperty("UseCommonStyle", typeof (Control))]
	public partial class StyleManager : Component, System.ComponentModel.IExtenderProvider
	{
		private Color		backColor;
		private Color		foreColor;
		private Font		font;
		private Janus.Windows.GridEX.VisualStyle	visualStyle;
		/// <summary>
		/// Controls seen by CanExtend or SetUseCommonStyle; used as the control list only when the
		/// manager has no site container.
		/// </summary>
		private IList		tmpControls		= new ArrayList();
		/// <summary>
		/// Opt-in flag per control; a missing key reads as false.
		/// </summary>
		private Hashtable	useCommonStyles	= new Hashtable();

		public StyleManager()
		{
		}

		#region Implementation of IExtenderProvider
		bool IExtenderProvider.CanExtend(object target)
		{
			if ((target is Control) && !(target is StyleManager))
			{
				if (!this.tmpControls.Contains(target))
				{
					// Asking whether a control can be extended also records that control.
					this.tmpControls.Add(target);
				}
				return true;
			}
			else
				return false;
		}
		#endregion

		[DefaultValue(false)]
		public bool GetUseCommonStyle(Control control)
		{
			if (this.useCommonStyles[control] != null)
			{
				return (bool) this.useCommonStyles[control];
			}					
			else
			{
				return (this.useCommonStyles[control] == null) 
					? false 
					: (bool) this.useCommonStyles[control];
			}
		}

		public void SetUseCommonStyle(System.Windows.Forms.Control control, bool value)
		{
			if (!this.tmpControls.Contains(control))
			{
				this.tmpControls.Add(control);
			}
			// Setting false only stops later updates; values already applied stay on the control.
			this.useCommonStyles[control] = value;					
			this.ApplyAllProperies(control);
		}

		public Color	BackColor
		{
			get	{return this.backColor;}
			// Each style setter reapplies to every control, so setting all four properties applies
			// them four times.
			set	{this.SetBackColor(value);}
		}

		public Color	ForeColor
		{
			get	{return this.foreColor;}
			set	{this.SetForeColor(value);}
		}

		public Janus.Windows.GridEX.VisualStyle	VisualStyle
		{
			get	{return this.visualStyle;}
			set	{this.SetVisualStyle(value);}
		}

		public Font	Font
		{
			get	{return this.font;}
			set {this.SetFont(value);}
		}

		private void SetVisualStyle(Janus.Windows.GridEX.VisualStyle visualStyle)
		{
			this.visualStyle = visualStyle;	
			ApplyAllProperies();			
		}

		private void SetForeColor(Color color)
		{
			this.foreColor = color;
			ApplyAllProperies();
		}

		private void SetBackColor(Color color)
		{
			this.backColor = color;
			ApplyAllProperies();
		}

		private void SetFont(Font font)
		{
			this.font = font;
			ApplyAllProperies();
		}

		public void ApplyAllProperies()
		{
			foreach (Control ctrl in this.AllControls)
			{
				this.ApplyAllProperies(ctrl);
			}
		}
		
		private void ApplyBackColor(Control ctrl)
		{
			// Color.Empty, the field's initial value, means not configured, so an unset colour
			// leaves controls untouched.
			if (this.BackColor != Color.Empty)
			{
				try{ctrl.BackColor = this.BackColor;}
				catch(ArgumentException)
				{
					TurnOnTransparentStyle(ctrl);
					try{ctrl.BackColor = this.BackColor;}
					catch(ArgumentException){}
				}
			}			
		}
		
		public static void TurnOnTransparentStyle(Control ctrl)
		{			
			// SetStyle is protected on Control, so it is found by reflection on the runtime type;
			// if no method is found, nothing happens.
			MethodInfo setStyleMethod = ctrl.GetType().GetMethod("SetStyle",
				ReflectionUtils.PrivatePublicBindingVisibility 
				| System.Reflection.BindingFlags.FlattenHierarchy 
				| System.Reflection.BindingFlags.IgnoreCase);
			if (setStyleMethod != null)
			{
 				setStyleMethod.Invoke(ctrl, new object[]{
																	  ControlStyles.SupportsTransparentBackColor,true});
			}
		}

		private void ApplyForeColor(Control ctrl)
		{
			if (this.ForeColor != Color.Empty)
			{
				try{ctrl.ForeColor = this.ForeColor;}
				catch(ArgumentException){TurnOnTransparentStyle(ctrl);}
				
			}
		}

		private void ApplyFont(Control ctrl)
		{
			if (this.Font != null)
			{
				ctrl.Font = this.Font;
			}
		}

		private void ApplyAllProperies(Control ctrl)
		{
			// Only opted-in controls change, in the order back colour, fore colour, font, visual
			// style.
			if (this.GetUseCommonStyle(ctrl))
			{
				this.ApplyBackColor(ctrl);
				this.ApplyForeColor(ctrl);
				this.ApplyFont(ctrl);
				this.ApplyVisualStyle(ctrl);
			}
		}
		
		protected IList AllControls
		{
			get
			{
				IList result = new ArrayList();
				// When sited, every Control among the container's components is returned and
				// tmpControls is ignored; a new list is built on each call.
				if ((this.Site != null) && (this.Site.Container != null) && (this.Site.Container.Components != null))
				{
					foreach (IComponent comp in this.Site.Container.Components)
					{
						if (comp is Control)
							result.Add((Control)comp);
					}		
				}
				else
				{
					foreach (Control comp in this.tmpControls)
					{
						result.Add(comp);
					}
				}
				return result;
			}
		}

		#region Converting error prone code

		/// <summary>
		/// Exact, case-sensitive name match; any other text, including "office2003", falls back to
		/// Standard without throwing.
		/// </summary>
		private Janus.Windows.GridEX.VisualStyle ConvertString2VisualStyle(string visualStyle)
		{
			if (Janus.Windows.GridEX.VisualStyle.Office2003.ToString() == visualStyle)
				return Janus.Windows.GridEX.VisualStyle.Office2003;
			else if (Janus.Windows.GridEX.VisualStyle.VS2005.ToString() == visualStyle)
				return Janus.Windows.GridEX.VisualStyle.VS2005;
			else 
					return Janus.Windows.GridEX.VisualStyle.Standard;
			
		}

		/// <summary>
		/// Only VS2005 and Office2003 carry over to the other Janus style enums, here and in the
		/// converters below; every other GridEX style maps to Standard.
		/// </summary>
		private Janus.Windows.UI.VisualStyle
			ConvertVisualStyle2UI(Janus.Windows.GridEX.VisualStyle visualStyle)
		{
			switch (visualStyle)
			{
				case Janus.Windows.GridEX.VisualStyle.VS2005:
					return Janus.Windows.UI.VisualStyle.VS2005;
				case Janus.Windows.GridEX.VisualStyle.Office2003:
					return Janus.Windows.UI.VisualStyle.Office2003; 
				default:
					return Janus.Windows.UI.VisualStyle.Standard;
			}
		}

		private Janus.Windows.UI.Dock.PanelVisualStyle
			ConvertVisualStyle2Panel(Janus.Windows.GridEX.VisualStyle visualStyle)
		{

			switch (visualStyle)
			{
				case Janus.Windows.GridEX.VisualStyle.VS2005:
					return Janus.Windows.UI.Dock.PanelVisualStyle.VS2005;
				case Janus.Windows.GridEX.VisualStyle.Office2003:
					return Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
				default:
					return Janus.Windows.UI.Dock.PanelVisualStyle.Standard;
			}
		}

		private Janus.Windows.CalendarCombo.VisualStyle
			ConvertVisualStyle2CalendarCombo(Janus.Windows.GridEX.VisualStyle visualStyle)
		{
			switch (visualStyle)
			{
				case Janus.Windows.GridEX.VisualStyle.VS2005:
					return Janus.Windows.CalendarCombo.VisualStyle.VS2005;
				case Janus.Windows.GridEX.VisualStyle.Office2003:
					return Janus.Windows.CalendarCombo.VisualStyle.Office2003;
				default:
					return Janus.Windows.CalendarCombo.VisualStyle.Standard;
			}
		}

		private Janus.Windows.UI.Tab.TabVisualStyle
			ConvertVisualStyle2Tab(Janus.Windows.GridEX.VisualStyle visualStyle)
		{
			switch (visualStyle)
			{
				case Janus.Windows.GridEX.VisualStyle.VS2005:
					return Janus.Windows.UI.Tab.TabVisualStyle.VS2005;
				case Janus.Windows.GridEX.VisualStyle.Office2003:
					return Janus.Windows.UI.Tab.TabVisualStyle.Office2003;
				default:
					return Janus.Windows.UI.Tab.TabVisualStyle.Standard;
			}
		}

		private Janus.Windows.Schedule.VisualStyle
			ConvertVisualStyle2Scedule(Janus.Windows.GridEX.VisualStyle visualStyle)
		{
			switch (visualStyle)
			{
				case Janus.Windows.GridEX.VisualStyle.VS2005:
					return Janus.Windows.Schedule.VisualStyle.VS2005;
				case Janus.Windows.GridEX.VisualStyle.Office2003:
					return Janus.Windows.Schedule.VisualStyle.Office2003;
				default:
					return Janus.Windows.Schedule.VisualStyle.Standard;
			}
		}

		#endregion

		#region Properties
		private PropertyInfo FindProperty(string name)
		{
			// Looks the name up case-insensitively on the runtime type, so "backcolor" finds
			// BackColor.
			PropertyInfo res = this.GetType().GetProperty(name, System.Reflection.BindingFlags.IgnoreCase 
				| ReflectionUtils.PrivatePublicBindingVisibility);
			return res;
		}

		private PropertyInfo FindPropertyOrThrow(string name)
		{
			PropertyInfo res = FindProperty(name);
			if (res == null)
				throw new ApplicationException(name + " property not found");
			return res;
		}

		/// <summary>
		/// Reflection access by name; an unknown name throws ApplicationException, and
		/// PropertyInfo.SetValue rejects a value of the wrong type.
		/// </summary>
		public virtual object GetProperty(string name)
		{
			PropertyInfo prop = FindPropertyOrThrow(name);
			return prop.GetValue(this, null);
		}

		public virtual void SetProperty(string name, object value)
		{
			PropertyInfo prop = FindPropertyOrThrow(name);
			prop.SetValue(this, value, null);
		}
		#endregion

		#region Serialization
		private IList Properties
		{
			get { return GetApplicablePropertiesNames(); }
		}

		/// <summary>
		/// Every property name the binding flags return for the runtime type; Read visits each of
		/// them.
		/// </summary>
		private IList GetApplicablePropertiesNames()
		{
			ArrayList res = new ArrayList();
			PropertyInfo[] propInfo = this.GetType().GetProperties
				(System.Reflection.BindingFlags.IgnoreCase | ReflectionUtils.PrivatePublicBindingVisibility);
			foreach (PropertyInfo prop in propInfo)
			{
				res.Add(prop.Name);
			}
			return res;
		}
		/// <summary>
		/// The element name equals the property name; subclasses can override this to map them
		/// differently.
		/// </summary>
		protected virtual string GetElementName(string propertyName)
		{
			return propertyName;
		}

		protected virtual object ConvertXmlToProperty(PropertyInfo property, System.Xml.XmlElement element)
		{
			Type propertyType = property.PropertyType;

			if (element == null || element.InnerText == null)
				return null;
			string strValue = element.InnerText;

			// Example: inner text "Red" becomes Color.Red and "Arial, 9pt" becomes a Font; any
			// other property type throws, but only when the XML holds an element for it.
			if (propertyType.Equals(typeof(Color)))
			{
				ColorConverter myColorConvert = new ColorConverter();
				return myColorConvert.ConvertFromString(strValue);
			}
			else if (propertyType.Equals(typeof(Janus.Windows.GridEX.VisualStyle)))
			{
				return this.ConvertString2VisualStyle(strValue);
			}
			else if (propertyType.Equals(typeof(Font)))
			{
				FontConverter fr = new FontConverter();
				return fr.ConvertFromString(strValue);
			}
			else
				throw new ApplicationException(
					string.Format("Property {0} has unsupported type {1}.",
					property.Name, propertyType.ToString()));
		}

		private object GetDefaultValue(string propertyName)
		{
			return null;
		}

		public void Read(System.Xml.XmlElement parent)
		{
			foreach (string propName in this.Properties)
			{
				PropertyInfo prop = FindPropertyOrThrow(propName);
				string elementName = GetElementName(propName);
				// The indexer returns the first child element with exactly this name, or null; a
				// <backcolor> element does not match BackColor.
				System.Xml.XmlElement elem = parent[elementName];
				// Properties with no element keep their current values.
				if (elem != null)
					SetProperty(propName, elem!=null ? 
						ConvertXmlToProperty(prop, elem)
						: GetDefaultValue(propName));
			}
			// Each SetProperty already reapplied through the property setter; this final pass
			// applies the complete set once more.
			ApplyAllProperies();
		}

		public void Read(string fileName)
		{
			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while loading.
			xmlDoc.XmlResolver = null;
			// A missing file or malformed XML throws out of Load; nothing here catches it.
			xmlDoc.Load(fileName);
			this.Read(xmlDoc.DocumentElement);
		}
		#endregion
	}
}
