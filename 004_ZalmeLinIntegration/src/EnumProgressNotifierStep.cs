namespace ZalmeLin.Integration
{
	public enum EnumProgressNotifierStep
	{
		ConnectingToInternet,
		Checkinglicense,
		PreparingWebsiteForPublish,
		FTPUpdatePreparing,
		FTPUpdate,
		PreparingCatalogueForPublishing,
		HttpUpdate,
		Complete
	}
}
