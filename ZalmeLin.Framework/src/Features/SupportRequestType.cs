/*
 * Lists support request channels; Email and REGISTRATION_OR_EMAIL are aliases for EmailOnly and
 * Http.
 */
namespace ZalmeLin.Framework.Features{
	public enum SupportRequestType{
		EmailOnly,
		Http,
		Disabled,
		Email = EmailOnly,
		REGISTRATION_OR_EMAIL = Http
	}
}
