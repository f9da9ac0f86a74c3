using System;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// One operation of an <see cref="OperationState"/>: disposing it ends the operation.
	/// </summary>
	public class OperationLifeLine : IDisposable
	{
		private OperationState state;

		internal OperationLifeLine(OperationState state)
		{
			this.state = state;
		}

		public void Dispose()
		{
			if (state != null)
			{
				state.End();
				state = null;
			}
		}
	}
}
