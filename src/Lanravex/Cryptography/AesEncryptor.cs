/*
 * AES in CBC mode with PKCS7 padding for byte arrays and UTF-8 strings. Encrypt produces a fresh
 * random IV each call and writes it in front of the ciphertext; Decrypt reads those first 16 bytes
 * back as the IV before decrypting the rest. The string methods only add UTF-8 conversion around
 * the byte methods, and both sides must use the same key.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
namespace Lanravex.Cryptography {
	
public static class AesEncryptor {
	
	/// <summary>
	/// AES always uses a 16-byte block, so the IV stored at the front of the data has this size.
	/// </summary>
	private const int IV_SIZE = 16;
	
	//_________________________________________________________________________
	public static byte[] Encrypt(byte[] data, byte[] key) {
		using (var aes = Aes.Create()) {
			SetModeAndPadding(aes);
			aes.Key = key;
			// A new IV per call means encrypting the same data twice gives different output.
			aes.GenerateIV();
			using (var memoryStream = new MemoryStream()) {
				// The IV is written first so Decrypt can recover it without a separate parameter.
				memoryStream.Write(aes.IV, 0, aes.IV.Length);
				using (var encryptor = aes.CreateEncryptor(aes.Key, aes.IV)) {
					using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write)) {
						cryptoStream.Write(data, 0, data.Length);
					}
					// The CryptoStream is disposed before this line, which writes the final padded
					// block; reading the array inside the inner using would miss it.
					return memoryStream.ToArray();
				}
			}
		}
	}
	
	//_________________________________________________________________________
	public static byte[] Decrypt(byte[] encryptedData, byte[] key) {
		using (var aes = Aes.Create()) {
			SetModeAndPadding(aes);
			aes.Key = key;
			using (var memoryStream = new MemoryStream(encryptedData)) {
				byte[] iv = new byte[IV_SIZE];
				// Leaves the stream positioned at the ciphertext, which the CryptoStream then
				// reads from.
				memoryStream.Read(iv, 0, IV_SIZE);
				aes.IV = iv;
				using (var decryptor = aes.CreateDecryptor(aes.Key, aes.IV)) {
					using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read)) {
						// One Read may return only part of the plaintext, so copy until the end.
						var result = new MemoryStream();
						cryptoStream.CopyTo(result);
						return result.ToArray();
					}
				}
			}
		}
	}
	
	//_________________________________________________________________________
	public static byte[] EncryptString(string plaintext, byte[] key) {
		return Encrypt(Encoding.UTF8.GetBytes(plaintext), key);
	}
	
	//_________________________________________________________________________
	public static string DecryptString(byte[] encryptedData, byte[] key) {
		return Encoding.UTF8.GetString(Decrypt(encryptedData, key));
	}
	
	//_________________________________________________________________________
	private static void SetModeAndPadding(Aes aes) {
		aes.Mode = CipherMode.CBC;
		aes.Padding = PaddingMode.PKCS7;
	}
}

}
