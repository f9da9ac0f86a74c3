/*
 * Lets the user pick a colour scheme for a website's template and preview it as a hue-shifted copy
 * of the template's preview image. SetUp must run first: it fetches the template model, opens an
 * edit on its ColourSchema and builds the first preview. Changing Schema loads that scheme's
 * adjustment into Adjustment. Changing Adjustment rebuilds the preview and, when the value no
 * longer matches the chosen scheme's preset, stores it as the custom adjustment and switches
 * Schema to Custom. Commit writes the choice back to the template, applies it and saves the
 * website.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;

using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.TemplateScheme;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	public class CreateCustomColourSchemeTemplateTask : Task
	{
		private Website website;		// website
		private ColourSchema colourSchema;

		public CreateCustomColourSchemeTemplateTask()
		{ }

		////////////////////////////////////////////////////////////////////////////////
		// property: AdjustImage
		////////////////////////////////////////////////////////////////////////////////

		private Image adjustImage;

		public event EventHandler AdjustImageChanged;

		public Image AdjustImage
		{
			get { return adjustImage; }
		}

		////////////////////////////////////////////////////////////////////////////////
		// property: Schema
		////////////////////////////////////////////////////////////////////////////////

		private ColourSchemaNames schema;

		public event EventHandler SchemaChanged;

		public ColourSchemaNames Schema
		{
			get { return schema; }
			set
			{
				if (schema == value)
				{
					return;
				}
				schema = value;
				ObjectEditor.ChangedExplicit = true;

				// This goes through the Adjustment setter rather than the field, so picking a new
				// scheme rebuilds the preview. If the value is unchanged, the setter returns and
				// the current preview is kept.
				Adjustment = colourSchema.GetAdjustment(schema);

				OnSchemaChanged();
			}
		}

		////////////////////////////////////////////////////////////////////////////////
		// property: Adjustment
		////////////////////////////////////////////////////////////////////////////////

		private int adjustment = 0;

		public event EventHandler AdjustmentChanged;

		public int Adjustment
		{
			get { return adjustment; }
			set
			{
				if (adjustment == value)
				{
					return;
				}
				adjustment = value;
				ObjectEditor.ChangedExplicit = true;
				ApplyAdjustment();
			}
		}

		////////////////////////////////////////////////////////////////////////////////
		// private: ApplyAdjustment() 
		////////////////////////////////////////////////////////////////////////////////
		private void ApplyAdjustment()
		{
			// An adjustment that differs from the current scheme's preset is treated as the user's
			// own value: it is stored as custom and the scheme becomes Custom. Once Schema is
			// Custom, setting it to Custom again returns early in its setter.
			if (Schema == ColourSchemaNames.Custom
				|| colourSchema.GetAdjustment(Schema) != Adjustment)
			{
				colourSchema.SetCustomAdjustment(Adjustment);
				Schema = ColourSchemaNames.Custom;
			}

			// The old preview is disposed only after both events fire, so listeners can swap to
			// the new image first. The reference check avoids disposing the image that was just
			// built.
			Image oldImage = adjustImage;
			adjustImage = 
				ImageTransformUtils.HueTransform(
					Template.Preview,
					colourSchema.GetRelativeAdjustment(Schema));

			NotifyAdjustmentChanged();
			NotifyAdjustImageChanged();

			if (oldImage != null && oldImage != adjustImage)
			{
				oldImage.Dispose();
			}
		}

		////////////////////////////////////////////////////////////////////////////////
		// event call methods
		////////////////////////////////////////////////////////////////////////////////

		public void NotifyAdjustmentChanged()
		{
			if (AdjustmentChanged != null)
			{
				AdjustmentChanged(this, EventArgs.Empty);
			}
		}

		public void NotifyAdjustImageChanged()
		{
			if (AdjustImageChanged != null)
			{
				AdjustImageChanged(this, EventArgs.Empty);
			}
		}

		protected virtual void OnSchemaChanged()
		{
			if (SchemaChanged != null)
			{
				SchemaChanged(this, EventArgs.Empty);
			}
		}
		////////////////////////////////////////////////////////////////////////////////
		// protected: Template
		////////////////////////////////////////////////////////////////////////////////

		protected ITemplate Template
		{
			get { return template; }
		}
		private ITemplate template;

		/// <summary>
		/// The custom adjustment is written again before ApplyColorScheme, so the template is
		/// applied with the same value the preview showed.
		/// </summary>
		protected override void Commit()
		{
			base.Commit();

			Template.ColourSchema.CurrentSchemaName = Schema;

			if (Schema == ColourSchemaNames.Custom)
			{
				colourSchema.SetCustomAdjustment(Adjustment);
			}

			Template.ApplyColorScheme();

			website.TemplateInformation = Template.CreateTemplateInformation();
			website.Save();
		}


		protected override void SetUp()
		{
			base.SetUp();

			if (Website == null)
			{
				throw new NullReferenceException("Website is null");
			}

			template = 
				(ITemplate) ObjectEditor.RequireModel(typeof(ITemplate));

			colourSchema =
				(ColourSchema) ObjectEditor.BeginEdit("ColourSchema");

			// The fields are set directly rather than through the properties, so loading the
			// stored values does not mark the edit as changed. ApplyAdjustment then builds the
			// first preview.
			schema = template.ColourSchema.CurrentSchemaName;
			adjustment = colourSchema.GetAdjustment(schema);

			ApplyAdjustment();
		}

		public Website Website
		{
			get { return website; }
			set { website = value; }
		}

		public void SwitchToCustomizeTemplateStyles()
		{
			WebsitePagesEditor.WebsitePagesEditorTask pagesEditor = Context.ParentTask as WebsitePagesEditor.WebsitePagesEditorTask;
			if (pagesEditor != null)
			{
				// Started alone (Change Colour Scheme): the fonts and colours editor opens in its place.
				pagesEditor.CustomizeTemplateStyles();
				return;
			}
			Context.ParentTask.Children.Require(typeof(CustomizeTemplateStylesTask)).Activate();
		}
	}
}
