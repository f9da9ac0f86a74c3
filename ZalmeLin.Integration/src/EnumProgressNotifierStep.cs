/*
 * Lists the steps a publishing progress notifier can report, from Idle through Complete.
 */
namespace ZalmeLin.Integration
{
	public enum EnumProgressNotifierStep
	{
		Idle,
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
