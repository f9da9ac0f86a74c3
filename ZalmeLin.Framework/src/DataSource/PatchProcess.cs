/*
 * Runs a prepared list of patches against a data source in order and saves the descriptor after
 * each step. Progress from each step is forwarded as this operation's own progress.
 */
using System;
using System.Collections;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Operations;

using ZalmeLin.Framework.DataSource.Exceptions;
using ZalmeLin.Framework.LongTimeOperations;
using NLog;

namespace ZalmeLin.Framework.DataSource
{
	public class PatchProcess : AbstractOperation, IPatchProcess
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(PatchProcess));
		private DefaultDataSource dataSource;
		private ICollection patchInformations;

		private IProgressTranslator progressTranslator;

		public PatchProcess(IDataSource dataSource, ICollection patchInformations)
		{
			// The source must be a DefaultDataSource, because each step calls Save on it.
			this.dataSource = (DefaultDataSource)dataSource;
			this.patchInformations = patchInformations;

			// The translator is sized by the number of patches in the list.
			progressTranslator = new SimpleProgressTranslator(patchInformations.Count);
			progressTranslator.Progress += new OperationProgressEventHandler(progressTranslator_Progress);
		}

		public bool SupportRollback
		{
			get { return false; }
		}

		protected override void PerformOperation()
		{
			
			foreach (IPatchInformation patchInformation in patchInformations)
			{
				// Each step must start from the version the previous step left, or the run stops.
				if (dataSource.SchemaVersionObj != patchInformation.FromVersionObj)
				{
					throw new InvalidPatchProcessResultException(patchInformation.FromVersionObj, dataSource.SchemaVersionObj);
				}

				IPatch patch = patchInformation.Create(dataSource);

				progressTranslator.NotifyNewOperationStart(patch);

				patch.Execute();
				// Saving after every step leaves the stored version at the last completed step if
				// a later patch fails.
				dataSource.SchemaVersion = patchInformation.ToVersionObj.ToString();
				dataSource.Save();
			}
		}

		private void progressTranslator_Progress(object sender, OperationProgressEventArgs e)
		{
			NotifyProgress(e.Message, e.Progress);
		}

	}
}
