/*
 * An exception carrying the name of the property that failed validation. Its validation message
 * doubles as the exception message.
 */
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Binding
{
    public class ValidatePropertyException : BaseException
    {
        private string propertyName;
        private string propertyMessage;

        public ValidatePropertyException(string propertyName, string propertyMessage) : base(propertyMessage)
        {
            this.propertyName = propertyName;
            this.propertyMessage = propertyMessage;
        }

        public string PropertyName
        {
            get { return propertyName; }
        }

        public string PropertyMessage
        {
            get { return propertyMessage; }
        }
    }
}
