/*
 * Declares an operation with a title and a weight, plus a check of its conditions.
 */
using System;
using ZalmeLin.Framework.CommonUtils.Operations;

namespace ZalmeLin.Framework.SynchronizeService{
	public interface ISynchronizeOperation : IOperation, IOperationInformation{
        String Title { get; set; }
        double Weight { get; set; }
        void CheckConditions();
    }
}
