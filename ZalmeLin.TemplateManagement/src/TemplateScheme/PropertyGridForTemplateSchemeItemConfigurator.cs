/*
 * Adds or removes the three kinds of PropertyGrid tab according to the ShowedTabs flags. Configure
 * makes one call per tab type, and by default all three flags are set.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.PropertyGridInternal;

namespace ZalmeLin.TemplateManagement.TemplateScheme
{
    public class PropertyGridForTemplateSchemeItemConfigurator
    {
        private PropertyTabTypes showedTabs = PropertyTabTypes.System | 
                PropertyTabTypes.String | PropertyTabTypes.Typified;

        public PropertyTabTypes ShowedTabs
        {
            get { return showedTabs; }
            set { showedTabs = value; }
        }

        public void Configure(PropertyGrid propertyGrid)
        {
            ConfigurateGrid(propertyGrid, typeof(PropertiesTab), PropertyTabTypes.System);
            ConfigurateGrid(propertyGrid, typeof(SchemeItemStringPropertyTab), PropertyTabTypes.String);
            ConfigurateGrid(propertyGrid, typeof(SchemeItemTypifiedPropertyTab), PropertyTabTypes.Typified);
        }

        protected void ConfigurateGrid(PropertyGrid propertyGrid, Type propertyTabType, PropertyTabTypes type)
        {
            // A bitwise test of one flag: with ShowedTabs = System | String, the Typified call
            // yields 0, so that tab type is removed instead of added.
            PropertyTabTypes opResult = type & showedTabs;

            if (opResult != 0)
            {
                propertyGrid.PropertyTabs.AddTabType(propertyTabType);
            }
            else
            {
                // Removal happens only when a tab of that type is present in the grid.
                foreach(PropertyTab tab in propertyGrid.PropertyTabs)
                {
                    if (propertyTabType.IsInstanceOfType(tab))
                    {
                       propertyGrid.PropertyTabs.RemoveTabType(propertyTabType);
                    }
                }
            }
        }
    }
}
