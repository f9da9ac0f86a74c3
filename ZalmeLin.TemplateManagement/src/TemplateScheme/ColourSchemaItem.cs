/*
 * Pairs a ColourSchemaNames value with an integer adjustment; ColourSchema keys its table by Name
 * and reads or changes Adjustment in place.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement.TemplateScheme
{
	public class ColourSchemaItem: EntityObject 
    {
		#region Instance Variables
		
		private ColourSchemaNames name;
		private int adjustment;

		#endregion
		
		#region Constructors

        public ColourSchemaItem()
        {
        }
        
        /// <summary>
        /// Name serves as the Hashtable key in ColourSchema, so changing it after the item is added
        /// does not move the item in the table.
        /// </summary>
        public ColourSchemaItem(ColourSchemaNames name, int adjustment)
		{
			this.name = name;
			this.adjustment = adjustment;
        }

		#endregion
		
		#region Properties

		public ColourSchemaNames Name
		{
			get { return name; }
			set { name = value; }
		}

		public int Adjustment
		{
			get { return adjustment; }
			set { adjustment = value; }
		}

		#endregion
	}
}
