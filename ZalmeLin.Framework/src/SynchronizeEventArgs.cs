/*
 * Mutable event data that holds a progress value and a message, which a sender fills in before
 * raising an event.
 */
using System;

namespace ZalmeLin.Framework
{
    /// <summary>
    /// <inheritdoc cref="System.EventArgs" />
    /// </summary>
    public class SynchronizeEventArgs : EventArgs
    {
        private double progress;
        private string message;
        ///<inheritdoc cref="System.EventArgs()" />
        public SynchronizeEventArgs()
        {
        }

        /// <summary>
        /// progress status, like 0.5
        /// </summary>
        public double Progress
        {
            get
            {
                return progress;
            }
            // Stored as given, with no range check, so keeping it on the 0-to-1 scale is up to
            // whoever sets it.
            set
            {
                progress = value;
            }
        }
        /// <summary>
        /// progress message
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }
        
    }
}
