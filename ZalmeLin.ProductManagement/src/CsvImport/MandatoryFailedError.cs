/*
 * Defines a CSV import error type that adds no members and only passes the property and column
 * names to BaseErrorContainer.
 */
using ZalmeLin.Framework.BusinessLogic;

namespace ZalmeLin.ProductManagement.CsvImport
{
    public class MandatoryFailedError : BaseErrorContainer
    {
        public MandatoryFailedError(string propertyName, string columnName)
            : base(propertyName, columnName)
        {
        }
    }
}
