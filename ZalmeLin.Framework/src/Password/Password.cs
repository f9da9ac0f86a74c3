/*
 * Stores one password either as a salted PBKDF2 hash written as "salt:hash" or as an RSA-encrypted
 * value, and checks input against whichever form is held. The constructor loads two RSA key
 * parameter sets from embedded XML resources. SetPassword always produces the hashed form, while
 * ValidateInput and DecodePassword tell the two forms apart by whether a colon is present.
 */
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
			encodedPassword = EncodePassword(dataToEncrypt, null);
		}

		public bool ValidateInput(string dataToCheck)
		{
			 // A colon after position 0 marks the hashed form, and the stored salt is reused so
			 // the same input yields the same string. With no colon, the value is decrypted and
			 // compared as text.
			 int saltEnd = encodedPassword.IndexOf(':');
			 if (saltEnd > 0)
				 return (encodedPassword == EncodePassword(dataToCheck, encodedPassword.Substring(0, saltEnd)));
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
				// Marking the password absent also discards the stored value, so ValidateInput
				// then compares input against an empty string.
				if (!isExist) 
					encodedPassword = string.Empty;
			}
		}
		#endregion
		#region 	  	Private Methods

		private string EncodePassword(string dataToEncrypt, string salt)
		{
			byte[] saltBytes = new byte[16];
			if (salt == null)
				new RNGCryptoServiceProvider().GetBytes(saltBytes);
			else
				saltBytes = Convert.FromBase64String(salt);
			// Uses 1000 iterations and a 20-byte output. 16 salt bytes encode to 24 Base64
			// characters and 20 hash bytes to 28, giving a 53-character result.
			byte[] output = new Rfc2898DeriveBytes(UTF8Encoding.UTF8.GetBytes(dataToEncrypt), saltBytes, 1000).GetBytes(20);
			return Convert.ToBase64String(saltBytes) + ":" + Convert.ToBase64String(output);
		}

		public string DecodePassword()
		{
			string dataToDecrypt = encodedPassword;
			// Only non-empty values without a colon are decrypted with the private key; hashed
			// values and empty strings are returned unchanged.
			if(encodedPassword != null && encodedPassword.Length > 0 && encodedPassword.IndexOf(':') < 0)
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
