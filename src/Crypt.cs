/*
 * Encrypts and decrypts strings with Rijndael in ECB mode and PKCS7 padding, using one fixed
 * 32-character key, and carries the ciphertext as Base64. Encrypt turns UTF-8 text into Base64 and
 * Decrypt reverses it, so the two methods must keep the same key, mode and padding.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;
using System.Text;

public static class Crypt {

public static string  Encrypt( string toEncrypt ){
		
		// Empty input returns null instead of ciphertext.
		if( toEncrypt == string.Empty ) return null;
		
		string key = "12345678901234567890123456789012";
		
		// 32 single-byte characters give a 32-byte key, which is 256 bits.
		byte[] keyArray = new UTF8Encoding().GetBytes( key );
		
		byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes( toEncrypt );
		
		var rDel = new RijndaelManaged();
		
		rDel.Key = keyArray; 
		rDel.Mode = CipherMode.ECB; 
		rDel.Padding = PaddingMode.PKCS7; 
		
		var cTransform = rDel.CreateEncryptor();
		// PKCS7 pads to whole 16-byte blocks, so a 5-byte input becomes 16 bytes, which is 24
		// Base64 characters.
		byte[] resultArray = cTransform.TransformFinalBlock( toEncryptArray, 0, toEncryptArray.Length );
		return Convert.ToBase64String( resultArray, 0, resultArray.Length );
	}
	
	/// <summary>
	/// Decrypt the specified Base64 string with the built-in key; an empty string gives null.
	/// </summary>
	/// <param name="toDecrypt">Encrypted string, that must be decrypted.</param>
	public static string Decrypt( string toDecrypt ){
		
		if( toDecrypt == string.Empty ) return null;
		
		string key = "12345678901234567890123456789012";
		
		byte[] keyArray = new UTF8Encoding().GetBytes( key );
		
		// Input that is not valid Base64 throws a FormatException here.
		byte[] toEncryptArray = Convert.FromBase64String( toDecrypt );
		
		var rDel = new RijndaelManaged();
		
		rDel.Key = keyArray; 
		rDel.Mode = CipherMode.ECB; 
		rDel.Padding = PaddingMode.PKCS7; 
		
		var cTransform = rDel.CreateDecryptor();
		// Removes the PKCS7 padding that Encrypt added.
		byte[] resultArray = cTransform.TransformFinalBlock( toEncryptArray, 0, toEncryptArray.Length );
		return System.Text.Encoding.UTF8.GetString( resultArray );
	}
}
