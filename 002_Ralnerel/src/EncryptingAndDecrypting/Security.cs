using System;
using System.Security.Cryptography;
using System.Text;


namespace EncryptingAndDecrypting
{
	/// <summary>
	/// 문자열의 TripleDES 방식의 암호화 및 복호화를 제공합니다.
	/// </summary>
	class Security
	{
        /// <summary>
        /// Static TripleDES helpers. Encrypting and Decrypting must use the same PasswordKey, mode
        /// and padding for a round trip.
        /// </summary>
        public Security()
        {
        }

		/// <summary>
		/// TripleDES encryption
		/// </summary>
		/// <param name="targetMessage">Text to be encrypted</param>
		/// <param name="PasswordKey">Encryption password</param>
		/// <returns>Encrypted data as a base64 string</returns>
		public static string Encrypting(string targetMessage, string PasswordKey)
		{
            byte[] results;
            System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();

            // Step 1. We hash the passphrase using MD5
            // We use the MD5 hash generator as the result is a 128 bit byte array
            // which is a valid length for the TripleDES encoder we use below

            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            // The 16-byte MD5 digest is used as a two-key TripleDES key, so the third key equals
            // the first.
            byte[] keyArray = hashmd5.ComputeHash(utf8.GetBytes(PasswordKey));

            // Step 2. Create a new TripleDESCryptoServiceProvider object
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

            // Step 3. Setup the encoder
            tdes.Key = keyArray;
            // ECB uses no IV: the same message and key always give the same output. Mode and
            // Padding must match Decrypting.
            tdes.Mode = CipherMode.ECB;
            // PKCS7 always adds 1 to 8 bytes. A 10-byte or an 8-byte message becomes 16 bytes,
            // which is 24 base64 characters.
            tdes.Padding = PaddingMode.PKCS7;

            // Step 4. Convert the input string to a byte[]
            byte[] DataToEncrypt = utf8.GetBytes(targetMessage);

            // The finally block clears both providers even when TransformFinalBlock throws.
            try
            {
                // Step 5. Attempt to encrypt the string
                ICryptoTransform Encryptor = tdes.CreateEncryptor();
                results = Encryptor.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);
            }
            finally
            {
                // Clear the TripleDes and Hashprovider services of any sensitive information
                tdes.Clear();
                hashmd5.Clear();
            }

            // Step 6. Return the encrypted string as a base64 encoded string
            return Convert.ToBase64String(results);
		}

		/// <summary>
		/// TripleDES decryption
		/// </summary>
		/// <param name="targetMessage">Encrypted base64 string</param>
		/// <param name="PasswordKey">Decryption password</param>
		/// <returns>Decrypted text</returns>
		public static string Decrypting(string targetMessage, string PasswordKey)
		{
            byte[] resultArray;

            //choice encoding type UTF - 8
            System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();

            //create entry 128 bit key by MD5 hash
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            // Must derive the key exactly as Encrypting does: the UTF-8 bytes of PasswordKey,
            // hashed with MD5.
            byte[] keyArray = hashmd5.ComputeHash(utf8.GetBytes(PasswordKey));

            //encoding provide create
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

            // Step 3. Setup the decoder
            tdes.Key = keyArray;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            // Step 4. Convert the input string to a byte[]
            byte[] EncryptedDataBytes = Convert.FromBase64String(targetMessage);

            try
            {
                // Step 5. Attempt to decrypt the string
                ICryptoTransform Decryptor = tdes.CreateDecryptor();
                // A wrong key or altered data usually fails the padding check and throws
                // CryptographicException.
                resultArray = Decryptor.TransformFinalBlock(EncryptedDataBytes, 0, EncryptedDataBytes.Length);
            }
            finally
            {
                // Clear the SymmetricAlgorithm and HashAlgorithm services of any sensitive information
                tdes.Clear();
                hashmd5.Clear();
            }

            // Step 6. Return the decrypted string in UTF8 format
            return utf8.GetString(resultArray);
		}
	}
}
