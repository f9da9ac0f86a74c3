/*
 * A named measure-unit row keyed by Id, with Name unique regardless of case, plus a factory for a
 * placeholder entry.
 */
using System.Collections;
using System.Reflection;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.ProductManagement {
    public class MeasureUnit : EntityWithName {
        private int id;

        public int Id {
            get {
                return id;
            }
            set {
                id = value;
            }
        }
        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }

        public override IList GetPkNames() {
            ArrayList pkNames = new ArrayList(1);
            pkNames.Add("Id");
            return pkNames;
        }

        /// <summary>
        /// Name must be unique in addition to the base rules; the property name comparison ignores
        /// case.
        /// </summary>
        public override bool IsUnique(string name) {
            return ("Name".ToLower() == name.ToLower()) || base.IsUnique(name);
        }

        /// <summary>
        /// Builds a new placeholder unit with Id int.MinValue and the
        /// "combobox_not_selected_item_text" resource text from the framework assembly as its Name,
        /// so a list can offer an explicit empty choice.
        /// </summary>
        static public MeasureUnit GetNotSelected() {
            MeasureUnit NotSelected = new MeasureUnit();
            NotSelected.Id = int.MinValue;
            NotSelected.Name =
                ResourceMgr.GetRS(Assembly.GetAssembly(typeof(AbstractEntity)),
                "combobox_not_selected_item_text");
            return NotSelected;
        }
    }
}
