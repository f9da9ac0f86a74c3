/*
 * Empty collection type for products in a product list; it adds nothing to BaseCollection.
 */
namespace ZalmeLin.ProductManagement
{
using ZalmeLin.Framework;
using System.Windows.Forms;

public class ProductInProductListCollection : BaseCollection {
}
}
