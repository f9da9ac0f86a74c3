/*
 * Carries a chosen colour schema name together with an adjustment value, as produced by
 * ColourSchema.CreateColourSchemaInformation and read back by ApplyColourSchemaInformation.
 */
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.TemplateManagement.TemplateScheme;

namespace ZalmeLin.TemplateManagement.SchemeModel
{
	public class ColourSchemaInformation: EntityObject 
    {
		#region Instance Variables
		
		private int adjustment;
		private ColourSchemaNames schemaName;

		#endregion
		
		#region Constructors

        public ColourSchemaInformation()
        {
        }

        /// <summary>
        /// Stores both values as given; ColourSchema passes 0 as the adjustment unless the schema
        /// is Custom.
        /// </summary>
        public ColourSchemaInformation(int adjustment, ColourSchemaNames schemaName)
		{
			this.adjustment = adjustment;
			this.schemaName = schemaName;
        }

		#endregion
		
		#region Properties

        public int Adjustment
		{
			get { return adjustment; }
			set { adjustment = value; }
		}

		public ColourSchemaNames SchemaName
		{
			get { return schemaName; }
			set { schemaName = value; }
		}

		#endregion
	}
}
