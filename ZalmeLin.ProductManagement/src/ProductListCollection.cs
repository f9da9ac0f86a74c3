/*
 * Binds the ProductList row type to the framework's database entity collection by its
 * assembly-qualified type name.
 */
namespace ZalmeLin.ProductManagement
{
using System;
using ZalmeLin.Framework;

public class ProductListCollection : AbstractDbObjectEntity {

	/// <summary>
	/// Assembly-qualified name; it must match the row class's namespace, assembly and version
	/// exactly.
	/// </summary>
	private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.ProductList, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";

	protected override string RowClassName {
		get {
			return ROW_CLASS_NAME;
		}
	}
}
}
