namespace ZalmeLin.Framework.Features{
	public enum SupportRequestType{
		EmailOnly,
		Http
	}
}
