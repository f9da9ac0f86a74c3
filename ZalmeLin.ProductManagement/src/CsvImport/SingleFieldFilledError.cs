/*
 * Defines a CSV import error that adds nothing to BaseErrorContainer, so only its type sets it
 * apart from other errors.
 */
using ZalmeLin.Framework.BusinessLogic;

namespace ZalmeLin.ProductManagement.CsvImport
{
    public class SingleFieldFilledError : BaseErrorContainer
    {
        public SingleFieldFilledError(string propertyName, string columnName)
            : base(propertyName, columnName)
        {
        }
    }
}
