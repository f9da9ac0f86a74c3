/*
 * An event converter that wraps the event sender as its result and ignores the event args.
 */
using System;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Binding.EventBridge
{
    /// <summary>
    /// Returns event sender.
    /// </summary>
    public class AnythingToSender : IEventConverter
	{
		#region IEventConverter members
        public ConvertionResult Convert(Object sender, EventArgs eventArgs)
		{
            return new ConvertionResult(sender);
        }
		#endregion
	}
}
