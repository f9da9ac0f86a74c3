namespace ZalmeLin.Registration
{
	/// <summary>
	/// Description of FindLicenseHandler.
	/// </summary>
	
	public delegate void FindLicenseEventHandler(object sender,FindLicenseEventArgs e);
}
