/*
 * Fixed integer codes for three order error cases, numbered from zero.
 */
namespace ZalmeLin.OrderManagement {
    public enum OrderErrors:int {
        ProductNotFound = 0,
        QuantityInStock = 1,
        Empty = 2
    }
}
