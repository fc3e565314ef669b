/*
 * Decrypts Base64 text with AES-256 in CBC mode, using a fixed key and IV held as ASCII strings,
 * and returns the plaintext read as UTF-8.
 */
using System.Text;
using System.Security.Cryptography;
using System.IO;
using UnityEngine;

public class EncryptionSolveController : MonoBehaviour
{		
	private string decryptKey = "REPLACE_WITH_32_BYTE_DECRYPT_KEY";
	private string decryptIv = "REPLACE_16B_IV__";

	public string Decrypt (string textToDecrypt)
	{
		// The ASCII key must be 32 bytes and the IV 16 bytes, or assigning them below throws.
		byte[] key = Encoding.ASCII.GetBytes (this.decryptKey);
		byte[] IV = Encoding.ASCII.GetBytes (this.decryptIv);
		
		using (RijndaelManaged rijAlg = new RijndaelManaged()) {
			rijAlg.BlockSize = 128;
			rijAlg.KeySize = 256;
			rijAlg.Key = key;
			rijAlg.IV = IV;
			rijAlg.Mode = CipherMode.CBC;
			
			using (MemoryStream msDecrypt = new MemoryStream (System.Convert.FromBase64String (textToDecrypt))) {
				using (CryptoStream csDecrypt = new CryptoStream (msDecrypt, rijAlg.CreateDecryptor (key, IV), CryptoStreamMode.Read)) {
					return new StreamReader (csDecrypt).ReadToEnd ();
				}
			}
		}		
	}
}
