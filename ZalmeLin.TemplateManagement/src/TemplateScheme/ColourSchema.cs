/*
 * Keeps one ColourSchemaItem per schema name in a table, plus the name of the schema currently
 * chosen. The four-value constructor fills the table, and AdjustmentData can replace its whole
 * contents. Adjustments are read by name through GetColourSchemaItem, and GetRelativeAdjustment
 * measures a schema against Normal. CreateColourSchemaInformation and ApplyColourSchemaInformation
 * save and restore the current choice through a ColourSchemaInformation. Only the Custom entry's
 * adjustment travels with that object, since the other entries keep their values in this table.
 */
#region Using

using System;
using System.Collections;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.TemplateManagement.SchemeModel;

#endregion

namespace ZalmeLin.TemplateManagement.TemplateScheme
{
    /// <summary>
    /// 	This class defines the different colour schemas which
    /// can apply to TemplateManagement and allow them
    /// to easily switch between schema colours. It has a key of SchemaName
    /// and provides methods to retrieve information about the preferred
    /// colour schema. The colour schema has a base name and also
    /// provides an adjustment value.
    /// </summary>
    public class ColourSchema : EntityObject 
    {
        #region Instance Variables
		
        /// <summary>
        /// Table keyed by ColourSchemaNames whose values are ColourSchemaItem objects. It stays
        /// empty after the parameterless constructor, so lookups fail until AdjustmentData is set.
        /// </summary>
        private Hashtable adjustment = new Hashtable();
        private ColourSchemaNames current = ColourSchemaNames.Normal;

        #endregion
        
        #region Constructors

        public ColourSchema()
        {
        }

        public ColourSchema(int normal, int christmas, int sales)
        {
            Add(new ColourSchemaItem(ColourSchemaNames.Normal, normal));
            Add(new ColourSchemaItem(ColourSchemaNames.Christmas, christmas));
            Add(new ColourSchemaItem(ColourSchemaNames.Sales, sales));
            // Custom starts from the normal value, so its relative adjustment is 0 until
            // SetCustomAdjustment or ApplyColourSchemaInformation changes it.
            Add(new ColourSchemaItem(ColourSchemaNames.Custom, normal));
        }
        
        #endregion
		
        #region Methods
        
        private void Add(ColourSchemaItem item)
        {
            // Hashtable.Add throws ArgumentException on a duplicate name, so each schema name can
            // appear only once.
            adjustment.Add(item.Name, item);
        }
		
        #endregion
		
        #region Properties
        
        public ICollection AdjustmentData
        {
            get
            {
                return adjustment.Values;
            }
            set
            {
                // The table is cleared before refilling, so a duplicate in value throws part way
                // and leaves only the items added before it.
                adjustment.Clear();
                foreach (ColourSchemaItem i in value)
                {
                    Add(i);
                }
            }
        }

        private bool IsCustom
        {
            get
            {
                return CurrentSchemaName == ColourSchemaNames.Custom;
            }
        }
        
        public ColourSchemaInformation CreateColourSchemaInformation()
        {
            // ApplyColourSchemaInformation reads the adjustment back only for Custom, so every
            // other schema stores 0.
            return new ColourSchemaInformation(
                                IsCustom ? ((ColourSchemaItem) adjustment[CurrentSchemaName]).Adjustment : 0,
                            			CurrentSchemaName);
        }
		
        public void ApplyColourSchemaInformation(ColourSchemaInformation info)
        {
            // A null info leaves both the current schema and the table unchanged.
            if (info == null)
            {
                return;
            }
            CurrentSchemaName = info.SchemaName;
            if (IsCustom)
            {
                ((ColourSchemaItem) adjustment[CurrentSchemaName]).Adjustment = info.Adjustment;
            }
        }

        public ColourSchemaNames CurrentSchemaName
        {
            get
            {
                return current;
            }
            set
            {
                current = value;
            }
        }

        public ColourSchemaItem GetColourSchemaItem(ColourSchemaNames schemaName)
        {
            // The Hashtable indexer yields null for a missing key; that null is turned into an
            // ArgumentException naming the schema.
            ColourSchemaItem adjustmentItem = (ColourSchemaItem) adjustment[schemaName];

            if (adjustmentItem == null)
            {
                throw new ArgumentException("Colour schemas \"" + schemaName + "\" not found.");
            }
            return adjustmentItem;
        }
        
        public int GetAdjustment(ColourSchemaNames schema)
        {
            ColourSchemaItem adjustmentItem = GetColourSchemaItem(schema);

            return adjustmentItem.Adjustment;
        }

        public int GetRelativeAdjustment(ColourSchemaNames schema)
        {
            // Example: Christmas 300 and Normal 20 give 280 % 256 = 24. Normal 100 and Sales 40
            // give -60, because C# % keeps the sign of the left operand, so results lie between
            // -255 and 255.
            return (GetAdjustment(schema) - GetAdjustment(ColourSchemaNames.Normal))%256;
        }

        public void SetCustomAdjustment(int adjustment)
        {
            GetColourSchemaItem(ColourSchemaNames.Custom).Adjustment = adjustment;
        }

        #endregion
    }
}
