// Stands in for EncryptedPlayerPrefs: values kept in PlayerPrefs, AES-encrypted with a key made from its keys.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
	public static string[] keys;

	static byte[] Key()
	{
		return SHA256.HashData(Encoding.UTF8.GetBytes(string.Join("\n", keys)));
	}

	static string Encrypt(string value)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key();
			byte[] body = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
			byte[] all = new byte[aes.IV.Length + body.Length];
			aes.IV.CopyTo(all, 0);
			body.CopyTo(all, aes.IV.Length);
			return Convert.ToBase64String(all);
		}
	}

	static string Decrypt(string stored)
	{
		try
		{
			byte[] all = Convert.FromBase64String(stored);
			using (Aes aes = Aes.Create())
			{
				aes.Key = Key();
				return Encoding.UTF8.GetString(aes.DecryptCbc(all.AsSpan(16), all.AsSpan(0, 16)));
			}
		}
		catch (Exception e) when (e is FormatException || e is CryptographicException || e is ArgumentException)
		{
			return null;
		}
	}

	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, Encrypt(value));
	}

	public static string GetString(string key, string defaultValue = "")
	{
		if (!PlayerPrefs.HasKey(key))
			return defaultValue;
		return Decrypt(PlayerPrefs.GetString(key)) ?? defaultValue;
	}

	public static void SetInt(string key, int value)
	{
		SetString(key, value.ToString());
	}

	public static int GetInt(string key, int defaultValue = 0)
	{
		int value;
		return int.TryParse(GetString(key, null), out value) ? value : defaultValue;
	}
}
