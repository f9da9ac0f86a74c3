/*
 * An event converter that ignores the sender and event args, and returns the same ConvertionResult
 * built with the parameterless constructor.
 */
using System;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Binding
{
    /// <summary>
    /// Returns empty array.
    /// </summary>
    public class AnythingToNoArgs : IEventConverter
    {
        #region Attributes
        /// <summary>
        /// A single instance shared by every converter and every call.
        /// </summary>
        static private readonly ConvertionResult EmptyArgsResult = new ConvertionResult();
        #endregion

        #region IEventConverter members
        public ConvertionResult Convert(Object sender, EventArgs eventArgs)
        {
            return EmptyArgsResult;
        }
        #endregion
    }
}
