/*
 * An event converter that wraps the incoming event args, unchanged, as its result and ignores the
 * sender.
 */
using System;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Binding.EventBridge
{
    /// <summary>
    /// Returns event args.
    /// </summary>
    public class AnythingToEventArgs : IEventConverter
	{
		#region IEventConverter members
        public ConvertionResult Convert(Object sender, EventArgs eventArgs)
		{
            return new ConvertionResult(eventArgs);
        }
		#endregion
	}
}
