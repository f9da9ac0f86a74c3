/*
 * Carries a license lookup through an event. The two flags are fixed by the constructor and can
 * only be read. License starts out null and is the only settable member, so a handler can hand
 * back the license it found.
 */
using System;

namespace ZalmeLin.Registration
{
	/// <summary>
	/// Summary description for FindLicenseEventArgs.
	/// </summary>
	public class FindLicenseEventArgs : System.EventArgs
	{
		private ILicense license;
		private bool oldLicenseIsInvalid;
		private bool runRegistrationIfRequired;

		public FindLicenseEventArgs(bool oldLicenseIsInvalid, bool runRegistrationIfRequired)
		{
			this.oldLicenseIsInvalid = oldLicenseIsInvalid;
			this.runRegistrationIfRequired = runRegistrationIfRequired;
		}

		public ILicense License
		{
			get{ return license; }
			set{ license = value; }
		}

		public bool OldLicenseIsInvalid
		{
			get{ return oldLicenseIsInvalid;}
		}

		public bool RunRegistrationIfRequired
		{
			get{ return runRegistrationIfRequired;}
		}
	}
}
