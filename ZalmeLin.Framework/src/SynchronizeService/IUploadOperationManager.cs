/*
 * Declares a progress-reporting manager of upload operations. It is initialized plainly or with
 * weights, checks conditions for all operations and executes them all, adds and removes
 * operations, finds one by type and index, and shares a property bag.
 */
using System.Collections;
using ZalmeLin.Framework.CommonUtils.Operations;
using ZalmeLin.Framework.LongTimeOperations;

namespace ZalmeLin.Framework.SynchronizeService {
	public interface IUploadOperationManager : IProgressTranslator{
		Hashtable PropertyBag{get;}
		ISynchronizeOperation[] Operations { get; }

		void Initialize();
		void Initialize(double[] weights);
		void CheckConditionsAll();
		void ExecuteAll();
		void Add(IOperation operation);
		void Remove(IOperation operation);

		ISynchronizeOperation GetOperation(System.Type operationType, int index);
	}
}
