using System;

namespace ZalmeLin.Framework.Asynchronized
{
	/// <summary>
	/// Work that the <see cref="AsynchronizedManager"/> runs on a thread of its own.
	/// </summary>
	public interface IAsynchronizedTask
	{
		void Execute();
	}
}
