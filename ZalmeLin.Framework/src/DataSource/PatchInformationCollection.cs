/*
 * Stores patch descriptions and chains the ones that match a data source's version into a
 * PatchProcess that reaches a target version.
 */
using System;
using System.Collections;

using ZalmeLin.Framework.DataSource.Exceptions;

using ZalmeLin.Framework.EntityFlow;


namespace ZalmeLin.Framework.DataSource
{
	public class PatchInformationCollection : ListEntityObject, IPatchInformationCollection
	{

		public PatchInformationCollection():base(typeof(IPatchInformation), false)
		{
		}

		public IPatchProcess PreparePatchProcess(IDataSource dataSource, Version toVersion)
		{
			Version originalVersion = dataSource.SchemaVersionObj;
			ArrayList processPatchInformations = new ArrayList();

			if (Count > 1)
			{
				throw new NotImplementedException();
			}

			foreach (IPatchInformation patchInformation in this)
			{
				// Each patch whose start equals the version reached so far is taken and advances
				// that version. Example: source 0.1, a patch from 0.1 to 1.0 and target 1.0 end at
				// 1.0. With no matching patch the version stays at 0.1, and the check below
				// throws.
				if (patchInformation.FromVersionObj == originalVersion)
				{
					processPatchInformations.Add(patchInformation);
					originalVersion = patchInformation.ToVersionObj;
				}
			}

			
			
			if (originalVersion != toVersion)
			{
				throw new CannotPatchDataException(originalVersion, toVersion, dataSource.SchemaId);
			}

			return new PatchProcess(dataSource, processPatchInformations);
		}
	}
}
