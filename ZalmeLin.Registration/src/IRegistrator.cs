/*
 * Obtains a licence by registration, either with or without a given key.
 */
namespace ZalmeLin.Registration
{
	public interface IRegistrator
	{
		ILicense Register();    
		ILicense Register(string key);		
	}
}
