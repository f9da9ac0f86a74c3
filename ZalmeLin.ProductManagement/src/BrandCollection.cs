using System.Collections;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// BrandCollection class.
	/// </summary>
	public class BrandCollection : AbstractDbObjectEntity, IEnumerable
	{
		// Define the class of the collection rows.
		private static readonly string ROW_CLASS_NAME
			= "ZalmeLin.ProductManagement.Brand, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
		public BrandCollection()
		{
		}

		// Override RowClassName property
		protected override string RowClassName
		{
			get
			{
				return ROW_CLASS_NAME;
			}
		}

        // Key Values should be unique.
        public override IList GetPkNames()
        {
            ArrayList _retvalArrayList = new ArrayList(1);
            _retvalArrayList.Add ("Id");
            return _retvalArrayList ;
        }
    }
}
