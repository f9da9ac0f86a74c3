/*
 * Declares a progress relay that is told when a new operation starts, raises Progress, and can
 * have progress messages switched off.
 */
using System;
using ZalmeLin.Framework.CommonUtils.Operations;

namespace ZalmeLin.Framework.LongTimeOperations{
	public interface IProgressTranslator{
		event OperationProgressEventHandler Progress;
		void NotifyNewOperationStart(IOperation operation);
		bool DontShowProgressMessages{get; set;}
	}
}
