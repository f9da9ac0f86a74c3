/*
 * Keeps an ordered list of synchronize operations tied to the inherited progress translator. Every
 * Add or Remove re-initializes that translator with the operation count. Initialize() calls Init
 * on each operation and passes their Weight values to the base in list order, while
 * Initialize(double[]) first copies the given weights onto the operations. CheckConditionsAll and
 * ExecuteAll run the operations in insertion order, and GetOperation finds one by exact type.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Operations;
using ZalmeLin.Framework.SynchronizeService;
using ZalmeLin.Framework.LongTimeOperations;

namespace ZalmeLin.Integration.Operations
{
	public class UploadOperationManager : ZalmeLin.Framework.LongTimeOperations.SimpleProgressTranslator, ZalmeLin.Framework.SynchronizeService.IUploadOperationManager
	{
		/// <summary>
		/// Items must implement ISynchronizeOperation even though Add accepts IOperation, because
		/// every enumeration and the array copy cast to that interface.
		/// </summary>
		private ArrayList operations = new ArrayList();
		
		private Hashtable propertyBag = new Hashtable();
		public Hashtable PropertyBag
		{
			get
			{
				if ( this.propertyBag == null )
				{
					this.propertyBag = new Hashtable();
				}
				return this.propertyBag;
			}
		}
		
		public ISynchronizeOperation[] Operations
		{
			get
			{
				// A fresh copy is built on each call, and it is empty rather than null when
				// nothing is registered.
				ISynchronizeOperation [] operations = new ISynchronizeOperation[0];
				if ( this.operations!=null && this.operations.Count>0 )
				{
					operations = new ISynchronizeOperation[ this.operations.Count ];
					this.operations.CopyTo( operations );
				}
				return operations;
			}
		}

		#region IOperationManager Members
		public void Initialize()
		{
			ArrayList weights = new ArrayList();
			foreach (ISynchronizeOperation logicalOperation in this.Operations)
			{
				logicalOperation.Init();
				weights.Add( logicalOperation.Weight );
			}

			double [] w = new double[ weights.Count ];
			weights.CopyTo( w );
			base.Initialize( w );
		}

		public void Initialize( double [] weights )
		{
			// weights[i] is assigned to the i-th operation, so the array must match the list in
			// both length and order.
			if ( this.Operations.Length != weights.Length )
			{
				throw new PlannedException("Number Weights should be equal count of used operations.");
			}

			for ( int i=0; i<this.Operations.Length; i++ )
			{
				ISynchronizeOperation logicalOperation = this.Operations[i];
				logicalOperation.Weight = weights[i];
			}
			base.Initialize( weights );
		}

		public void Add(IOperation operation)
		{
			if ( this.operations==null )
			{
				this.operations = new ArrayList();
			}
			this.operations.Add( operation );
			base.Initialize( this.operations.Count );
		}
		public void Remove(IOperation operation)
		{
			if ( this.operations==null ) 
			{
				this.operations = new ArrayList();
			}
			this.operations.Remove( operation );
			base.Initialize( this.operations.Count );
		}
		#endregion

		public void CheckConditionsAll()
		{
			foreach (ISynchronizeOperation logicalOperation in this.operations)
			{
				logicalOperation.CheckConditions();
			}
		}

		public void ExecuteAll()
		{
			foreach (ISynchronizeOperation logicalOperation in this.operations)
			{
			    logicalOperation.Execute();
			}
		}

		public ISynchronizeOperation GetOperation(Type operationType, int index)
		{
			ISynchronizeOperation result = null;
			int pos = 0;

			// Matches are counted from zero on the exact runtime type, so subclasses are skipped.
			// For [A, B, A] with index 1, the second A is returned; null is returned when there
			// are fewer matches than that.
			index = (index<0)?0:index;
			foreach ( ISynchronizeOperation logicalOperation in this.Operations )
			{
				if ( logicalOperation.GetType()==operationType )
				{
					if ( index==pos )
					{
						result = logicalOperation;
						break;
					}
					pos++;
				}
			}

			return result;
		}
	}
}
