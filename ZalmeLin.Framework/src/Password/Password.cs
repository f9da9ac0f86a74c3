using System;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.Password
{
	/// <summary>
	/// Summary description for Password.
	/// </summary>
	public class Password : EntityObject
	{
		private RSAParameters publicKeyParameters;
		private RSAParameters privateKeyParameters;

		private bool isExist = false;
		private string encodedPassword = String.Empty;

		public Password()
		{
			using (Stream stream = FileUtils.RequireAttachedFile(typeof(Password), "ZalmeLin.Framework.Password.PasswordPublicKey.xml"))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(RSAParameters));
				publicKeyParameters = (RSAParameters)serializer.Deserialize(stream);
			}

			using (Stream stream = FileUtils.RequireAttachedFile(typeof(Password), "ZalmeLin.Framework.Password.PasswordPrivateKey.xml"))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(RSAParameters));
				privateKeyParameters = (RSAParameters)serializer.Deserialize(stream);
			}
		}

		public void SetPassword(string dataToEncrypt)
		{
			encodedPassword = EncodePassword(dataToEncrypt);
		}

		public bool ValidateInput(string dataToCheck)
		{
			 return (DecodePassword() == dataToCheck);
		}

		#region Public Properties

		public string EncodedPassword
		{
			get
			{
				return encodedPassword;
			}
			set
			{
				encodedPassword = value;
			}
		}

		public bool IsExist
		{
			get
			{
				return isExist; 
			}
			set
			{
				isExist = value;
				if (!isExist) 
					encodedPassword = string.Empty;
			}
		}
		#endregion
		#region 	  	Private Methods

		private string EncodePassword(string dataToEncrypt)
		{
			using (RSACryptoServiceProvider rsaEncryptor = new RSACryptoServiceProvider())
			{
				rsaEncryptor.ImportParameters(publicKeyParameters);
				byte[] output = rsaEncryptor.Encrypt( UTF8Encoding.UTF8.GetBytes(dataToEncrypt), false);
				return Convert.ToBase64String(output);
			}
		}

		public string DecodePassword()
		{
			string dataToDecrypt = encodedPassword;
			if(encodedPassword != null && encodedPassword.Length > 0)
			{
				using (RSACryptoServiceProvider rsaEncryptor = new RSACryptoServiceProvider())
				{
					rsaEncryptor.ImportParameters(privateKeyParameters);
					byte[] toDyncriptBytes = Convert.FromBase64String(encodedPassword);
					byte[] decrypted =rsaEncryptor.Decrypt(toDyncriptBytes, false);
					dataToDecrypt = UTF8Encoding.UTF8.GetString(decrypted); 
				}
			}
			return dataToDecrypt;
		}
		#endregion
	}
}
