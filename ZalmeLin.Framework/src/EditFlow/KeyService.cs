namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// A class that encapsulate generation of availiable keys for 
	/// Actions.
	/// </summary>
	public class KeyService
	{
		public static string GenerateKey()
		{
			return "gk" + ++ counter;
		}

		private static int counter = 0;
	}
}
