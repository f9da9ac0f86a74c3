/*
 * Event data holding one flag that tells handlers whether an operation ended with an exception; it
 * is set by the constructor and can be changed later.
 */
using System;

namespace ZalmeLin.Integration.Orders
{
	#region Class EndOperationsEventArgs
	public class EndOperationsEventArgs : EventArgs
	{
		#region Declarations
		private bool hasException;
		#endregion
		
		#region EndOperationsEventArgs(bool hasException)
		public EndOperationsEventArgs(bool hasException)
		{
			this.hasException = hasException;
		}
		#endregion
		
		#region HasException
		public bool HasException
		{
			get{ return hasException; }
			set{ hasException = value; }
		}
		#endregion
	}
	#endregion
}
