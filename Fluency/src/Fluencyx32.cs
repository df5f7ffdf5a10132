/*
 * Encrypts strings to Base64 text and back with Triple DES, using one of two fixed key and IV
 * pairs held in static fields. Encrypt and Decrypt share the first pair, and EncryptPublic and
 * DecryptPublic share the second, so text must be decrypted by the method that matches the one
 * that encrypted it. Each call builds its own provider and streams, so calls share no state beyond
 * the key arrays. Null or empty input gives an empty string from every method.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Fluency
{
	public class Fluencyx32
	{
		// Placeholder key material; supply the real values from secure configuration.
		private static byte[] _key = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18 } ;
		/// <summary>
		/// Triple DES takes a 24-byte key and an 8-byte IV, which is one cipher block, and these
		/// arrays have those lengths.
		/// </summary>
		private static byte[] _iv  = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 } ;

		/// <summary>
		/// This second pair is used only by EncryptPublic and DecryptPublic.
		/// </summary>
		private static byte[] _keyPublic = { 0x21, 0x22, 0x23, 0x24, 0x25, 0x26, 0x27, 0x28, 0x29, 0x2A, 0x2B, 0x2C, 0x2D, 0x2E, 0x2F, 0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38 } ;
		private static byte[] _ivPublic  = { 0x21, 0x22, 0x23, 0x24, 0x25, 0x26, 0x27, 0x28 } ;

		/// <summary>
		/// Decrypt the given string.  Assumes the string was encrypted using 
		/// Encrypt(), with the same key and Initialization Vector (IV).
		/// </summary>
		public static string Decrypt(string sEncrypted)
		{
			string sOut = "";
			try
			{
				// Null and empty input skip decryption and return "" rather than null.
				if ((sEncrypted != null)  && (sEncrypted != ""))
				{
					TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

					des.Key = _key;
					des.IV = _iv;

					MemoryStream msIn = null;
					CryptoStream csIn = null;

					try
					{
						byte[] inBytes = Convert.FromBase64String(sEncrypted);
						msIn = new MemoryStream(inBytes);
						csIn = new CryptoStream(msIn, des.CreateDecryptor(),
							CryptoStreamMode.Read);

						// Padding adds 1 to 8 bytes, so the decrypted text is never longer than
						// the ciphertext and always fits this buffer; any bytes left over stay
						// zero.
						byte[] outBytes = new byte [inBytes.Length];
						csIn.Read(outBytes, 0, outBytes.Length);

						char[] chars = Encoding.UTF8.GetChars(outBytes);
						foreach (char c in chars)
						{
							// The loop stops at the first zero char, which trims the unused tail
							// of the buffer. For example, "abc" encrypts to one 8-byte block, and
							// decrypting it fills 3 bytes and leaves 5 zeros, so the result is
							// "abc". A zero char inside the plaintext also ends the result early.
							if (c == '\0')
								break;

							sOut += c;
						}
					}
					catch (CryptographicException)
					{
						// Decryption failed; return what was decoded so far.
					}
					finally
					{
						// Clean up.
						if (csIn != null)
							csIn.Close();

						if (msIn != null)
							msIn.Close();
					}
				}
			}
			catch
			{
				// Failures other than cryptographic ones land here and return the input unchanged,
				// such as a FormatException from text that isn't valid Base64.
				sOut = sEncrypted;
			}
			return sOut;
		}

		/// <summary>
		/// Encrypt a given string.  
		/// Supports international chars.
		/// </summary>
		public static string Encrypt(string sPlain)
		{
			string sOut = "";

			if ((sPlain != null)  && (sPlain != ""))
			{
				TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

				des.Key = _key;
				des.IV = _iv;

				try
				{
					MemoryStream ms = new MemoryStream();
					CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);

					byte[] outBytes = Encoding.UTF8.GetBytes(sPlain);
					cs.Write(outBytes, 0, outBytes.Length);
					// This writes the padded final block; without it, the last partial block never
					// reaches ms and the ciphertext comes out short.
					cs.FlushFinalBlock();

					byte[] inBytes = ms.ToArray();

					// Clean up.
					cs.Close();
					ms.Close();

					// For example, a 3-byte plaintext pads to 8 bytes, which encode as 12 Base64
					// characters.
					sOut = Convert.ToBase64String(inBytes);

				}
				catch (CryptographicException ex)
				{
					// Cryptographic failures reach the caller here, whereas Decrypt swallows them.
					throw ex;
				}
			}
			
			return sOut;
		}

		/// <summary>
		/// Decrypt the given string.  Assumes the string was encrypted using 
		/// EncryptPublic(), with the same key and Initialization Vector (IV).
		/// </summary>
		public static string DecryptPublic(string sEncrypted)
		{
			string sOut = "";
			try
			{
				if ((sEncrypted != null)  && (sEncrypted != ""))
				{
					TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

					// The steps are the same as in Decrypt but use the second key pair, so output
					// from Encrypt is decrypted here with the wrong key.
					des.Key = _keyPublic;
					des.IV = _ivPublic;

					MemoryStream msIn = null;
					CryptoStream csIn = null;

					try
					{
						byte[] inBytes = Convert.FromBase64String(sEncrypted);
						msIn = new MemoryStream(inBytes);
						csIn = new CryptoStream(msIn, des.CreateDecryptor(),
							CryptoStreamMode.Read);

						byte[] outBytes = new byte [inBytes.Length];
						csIn.Read(outBytes, 0, outBytes.Length);

						char[] chars = Encoding.UTF8.GetChars(outBytes);
						foreach (char c in chars)
						{
							if (c == '\0')
								break;

							sOut += c;
						}
					}
					catch (CryptographicException)
					{
						// Decryption failed; return what was decoded so far.
					}
					finally
					{
						// Clean up.
						if (csIn != null)
							csIn.Close();

						if (msIn != null)
							msIn.Close();
					}
				}
			}
			catch
			{
				// As in Decrypt, input that isn't valid Base64 is returned unchanged.
				sOut = sEncrypted;
			}
			return sOut;
		}


		/// <summary>
		/// Encrypt a given string.  
		/// Supports international chars.
		/// </summary>
		public static string EncryptPublic(string sPlain)
		{
			string sOut = "";

			if ((sPlain != null)  && (sPlain != ""))
			{
				TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

				// The steps are the same as in Encrypt but use the second key pair, so only
				// DecryptPublic can reverse this output.
				des.Key = _keyPublic;
				des.IV = _ivPublic;

				try
				{
					MemoryStream ms = new MemoryStream();
					CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);

					byte[] outBytes = Encoding.UTF8.GetBytes(sPlain);
					cs.Write(outBytes, 0, outBytes.Length);
					cs.FlushFinalBlock();

					byte[] inBytes = ms.ToArray();

					// Clean up.
					cs.Close();
					ms.Close();

					sOut = Convert.ToBase64String(inBytes);

				}
				catch (CryptographicException ex)
				{
					// As in Encrypt, failures reach the caller.
					throw ex;
				}
			}
			
			return sOut;
		}
	}
}
