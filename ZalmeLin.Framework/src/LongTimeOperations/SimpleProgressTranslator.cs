/*
 * Maps the progress of a sequence of inner operations onto one overall progress value by giving
 * each operation a weighted slice of the range. Each NotifyNewOperationStart subscribes to the new
 * operation, advances the index and sums the weights of earlier operations as the slice start.
 * Each inner Progress event is then re-raised as start plus weight times the inner progress.
 */
using System;
using ZalmeLin.Framework.CommonUtils.Operations;

namespace ZalmeLin.Framework.LongTimeOperations {

    /// <summary>
    /// Simply width sums to 1.
    /// </summary>
    public class SimpleProgressTranslator : IProgressTranslator
    {

        public event OperationProgressEventHandler Progress;

        /// <summary>
        /// Starts at -1 so that the first started operation gets index 0.
        /// </summary>
        private int currentOperationIndex = -1;
        private double startProgress = 0;
        private double[] operationWeights;
        private IOperation currentOperation;
        private bool dontShowProgressMessages = false;
       
        /// <summary>
        /// Leaves the weights unset, so one of the Initialize overloads must run before any
        /// progress is dispatched.
        /// </summary>
        public SimpleProgressTranslator()
        {
        }

        public SimpleProgressTranslator(int operationInScopeCount)
        {
            Initialize(operationInScopeCount);
        }

        public SimpleProgressTranslator(double[] operationWeights)
        {
            Initialize(operationWeights);
        }


        /// <summary>
        /// Weights must sum to 1
        /// </summary>
        public void Initialize(double[] operationWeights)
        {
            UnregistryCurrentOperation();
            currentOperationIndex = -1;
            startProgress = 0;
            // Stores the caller's array itself, so later changes to it affect the values that are
            // dispatched.
            this.operationWeights = operationWeights;
        }

        public void Initialize(int operationInScopeCount)
        {
            UnregistryCurrentOperation();
            currentOperationIndex = -1;
            startProgress = 0;

            // A count of 0 gives an empty array and a negative count throws OverflowException.
            operationWeights = new double[operationInScopeCount];
            for (int i = 0; i < operationInScopeCount; i++)
            {
                // For example, a count of 4 gives each operation a weight of 0.25.
                operationWeights[i] = (double)1 / operationInScopeCount;
            }
        }

        public void NotifyNewOperationStart(IOperation operation)
        {
            UnregistryCurrentOperation();
            currentOperation = operation; 

            // A null operation only drops the previous subscription and does not advance the
            // index.
            if ( currentOperation != null )
            {
                currentOperation.Ended += new EventHandler( currentOperation_Ended ); 
                currentOperation.Progress += new OperationProgressEventHandler( currentOperation_Progress );
            
                currentOperationIndex++;

                startProgress = 0;
                // Once the index passes the last weight, the start is capped at the sum of all
                // weights.
                for ( int i = 0; i < currentOperationIndex && i < operationWeights.Length; i++ )
                {
                    startProgress += operationWeights[i];
                }
            }
        }

        private void UnregistryCurrentOperation()
        {
            if (currentOperation != null)
            {
                currentOperation.Ended -= currentOperation_Ended;
                currentOperation.Progress -= currentOperation_Progress;
            }
            currentOperation = null;
        }

        private void Dispatch(OperationProgressEventArgs e)
        {
            // For example, with weights {0.5, 0.3, 0.2}, the third operation at progress 0.5 gives
            // 0.8 + 0.2 × 0.5 = 0.9, and an operation past the last weight adds nothing.
            double weight = (currentOperationIndex < operationWeights.Length) ? operationWeights[currentOperationIndex] : 0;
            double progressEvaluation = startProgress + weight * e.Progress;
            // Hiding messages keeps the title and the progress value and only blanks the text.
            string message = (dontShowProgressMessages) ? String.Empty : e.Message;

            if ( Progress != null ) {
                Progress(
                    this,
                    new OperationProgressEventArgs(e.Title, message, progressEvaluation)
                );
            }
        }

        void currentOperation_Progress(object sender, OperationProgressEventArgs e)
        {
            Dispatch(e);
        }

        void currentOperation_Ended(object sender, EventArgs e)
        {
            // Ending an operation keeps the index, so the next started operation moves on to the
            // following slice.
            UnregistryCurrentOperation();
        }

        public bool DontShowProgressMessages
        {
            get { return dontShowProgressMessages; }
            set { dontShowProgressMessages = value; }
        }

        protected IOperation CurrentOperation
        {
            get { return currentOperation; }
        }
    }
}
