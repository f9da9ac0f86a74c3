/*
 * Models a CSS shorthand attribute whose value is built from child attributes, with the two kept
 * in sync in both directions. When a child value changes, the composite's Value is rebuilt from
 * the children's combined text. When the composite's Value changes, it pushes its parsed
 * name-to-value collection down to the children. An operation-state guard stops that push-down
 * from triggering the rebuild again.
 */
using System;
using System.ComponentModel;

using DhtmlEditor.CssEditor;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.TemplateManagement.CssModel;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes
{
	public abstract class AbstractCompositeCssAttribute : AbstractCssAttribute
	{
		#region Children
		private ICssAttributeCollection children = new CssAttributeCollection();
		protected override void AfterInitialized()
		{
			base.AfterInitialized();
			// Value is set from the children before the handler is subscribed, so the writes to
			// the children that this assignment causes do not call back into the composite.
			Value = ConvertFrom(Children.ToString());
			children.AttributeValueChanged +=new CssAttributeValueEventHandler(children_AttributeValueChanged);
		}
		private void children_AttributeValueChanged(object sender, CssAttributeValueEventArgs e)
		{
			// Ignores child changes raised while OnValueChanged is writing the children's values;
			// otherwise each of those writes would rebuild the composite in the middle of the
			// update.
			if(changingChildrenValuesOperationState.IsAlive) return;
			AfterChildrenValueChanged();
		}
		protected void AfterChildrenValueChanged()
		{
			Value = ConvertFrom(Children.ToString());
		}
		public ICssAttributeCollection Children
		{
			get{ return children; }
		}
		#endregion

		#region Value
		private OperationState changingChildrenValuesOperationState = new OperationState();
		protected override void OnValueChanged(EventArgs e)
		{
			using(changingChildrenValuesOperationState.StartNew())
			{
				if(Value == EmptyValue)
				{
					children.Values = StringValueCollectionBuilder.Empty ;
				}
				else
				{
					children.Values = (IStringValueCollection)Value.DesignValue ;
				}
			}
			base.OnValueChanged (e);
		}
		#endregion
		#region Create value
		protected override string ConvertDesignValueToStringValue(object designValue)
		{
			if(designValue == null) return string.Empty;
			return ((IStringValueCollection)designValue).ToString();
		}

		protected override object ConvertSpaceSeparatedValuesToDesingValue(SpaceSeparatedValues spaceSeparatedValues)
		{
			ParseResult parseResult = Parser.Parse(spaceSeparatedValues);
			if(parseResult.HasParsedValues) return parseResult.ParsedValues;
			return StringValueCollectionBuilder.Empty;
		}
		#endregion

		public override PropertyDescriptorCollection CreatePropertyDescriptors()
		{
			return children.CreatePropertyDesriptors();
		}


		protected override Type DesignType
		{
			get{ return typeof(IStringValueCollection); }
		}

		/// <summary>
		/// If the incoming collection holds this shorthand's own name, that text is parsed into a
		/// per-child collection, which replaces the input before every child picks out its own
		/// entry.
		/// </summary>
		public override void ProcessValue(IStringValueCollection compositeValue)
		{
			if(compositeValue.Contains(HtmlName))
			{
				CssValue compositeCssValue = ConvertFrom(compositeValue[HtmlName]);
				compositeValue = (IStringValueCollection)compositeCssValue.DesignValue;
			}

			foreach(ICssAttribute cssAttribute in children)
			{
				cssAttribute.ProcessValue(compositeValue);
			}
		}

		public override string CssText
		{
			get{ return string.Format("{0}:{1};\r\n", HtmlName, Value.ToString());}
		}
	}
}
