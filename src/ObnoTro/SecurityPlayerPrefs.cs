/*
 * Stores ints, longs, floats, doubles and strings in Unity PlayerPrefs under hashed names, with
 * encrypted values. Init must first succeed with a non-empty seed, whose SHA-1 hash is kept in
 * s_seedKeyBytes. Until then every setter, getter and DelKey logs a warning and does nothing, and
 * getters return their defaults. Each key name is SHA-1 hashed and Base64 encoded to form the
 * stored name. That same hash, mixed with the seed hash, becomes the TripleDES key for the entry's
 * value. Values travel as raw bytes, through BitConverter or UTF-8 going in and the matching
 * converter coming out. Two further helpers build random strings.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using UnityEngine;

namespace ObnoTro
{
	/// <summary>
	/// PlayerPrefs를 보안하기 위한 클래스	
	/// </summary>
	public class SecurityPlayerPrefs
	{
		#region public static methods
		/// <summary>
		/// PlayerPrefs 암호화 키 설정.
		/// </summary>
		public static void Init( string seedKey )
		{
			// A null or empty seed leaves the key unset, so later writes are dropped and reads
			// return their defaults.
			if( String.IsNullOrEmpty( seedKey ) ) {
				Debug.LogWarning( "seed key is empty" );
			} else if( null != s_seedKeyBytes && s_seedKeyBytes.Length > 0 ) {
				// A seed is already set, so the first successful Init wins and later seeds are
				// ignored; values stay readable under the key they were written with.
				Debug.LogWarning( "already set seed key" );
			} else {
				using( SHA1Managed seedKeyHash	= new SHA1Managed() ) {
					byte[] seedKeyOriginalBytes	= Encoding.UTF8.GetBytes( seedKey );
					// SHA-1 yields 20 bytes, and _Make3DesSecretKey uses only the first 16.
					s_seedKeyBytes				= seedKeyHash.ComputeHash( seedKeyOriginalBytes );
				}
			}
		}


		/// <summary>
		/// PlayerPrefs Int 값을 저장한다.
		/// </summary>
		public static void SetInt( string key, int value )
		{
			// Without a seed the value is not written at all; the check is made here because
			// _SetString does not test the seed itself.
			if( !_IsValidSeedKey( s_seedKeyBytes ) ) {
				return;
			}

			// BitConverter emits 4 bytes in machine byte order, and GetInt reads them back with
			// ToInt32.
			byte[] plainBytes = BitConverter.GetBytes( value );
			_SetString( key, plainBytes );
		}

		/// <summary>
		/// PlayerPrefs Long 값을 저장한다.
		/// </summary>
		public static void SetLong( string key, long value )
		{
			if( !_IsValidSeedKey( s_seedKeyBytes ) ) {
				return;
			}

			// 8 bytes, read back by GetLong with ToInt64.
			byte[] plainBytes = BitConverter.GetBytes( value );
			_SetString( key, plainBytes );
		}

		/// <summary>
		/// PlayerPrefs Float 값을 저장한다.
		/// </summary>
		public static void SetFloat( string key, float value )
		{
			if( !_IsValidSeedKey( s_seedKeyBytes ) ) {
				return;
			}

			byte[] plainBytes = BitConverter.GetBytes( value );
			_SetString( key, plainBytes );
		}

		/// <summary>
		/// PlayerPrefs Double 값을 저장한다.
		/// </summary>
		public static void SetDouble( string key, double value )
		{
			if( !_IsValidSeedKey( s_seedKeyBytes ) ) {
				return;
			}

			byte[] plainBytes = BitConverter.GetBytes( value );
			_SetString( key, plainBytes );
		}

		/// <summary>
		/// PlayerPrefs String 값을 저장한다.
		/// </summary>
		public static void SetString( string key, string value )
		{
			if( !_IsValidSeedKey( s_seedKeyBytes ) ) {
				return;
			}

			// An empty string encodes to zero bytes, which GetString later treats as missing and
			// answers with defaultValue.
			byte[] plainBytes = Encoding.UTF8.GetBytes( value );
			_SetString( key, plainBytes );
		}

		/// <summary>
		/// PlayerPrefs Int 값을 읽는다.
		/// 키가 없거나 비정상적인 경우에는 기본값을 리턴한다.
		/// </summary>
		public static int GetInt( string key, int defaultValue )
		{
			// defaultValue is returned when there is no seed, no entry, or when the stored text
			// fails Base64 decoding or decryption.
			int ret			= defaultValue;
			byte[] byteArray	= _GetString( key );

			if( null != byteArray && byteArray.Length > 0 ) {
				// Reads the first 4 bytes, so the entry is expected to have been written by
				// SetInt; a decrypted array shorter than 4 bytes makes BitConverter throw.
				ret	= System.BitConverter.ToInt32( byteArray, 0 );
			}
			
			return ret;
		}

		/// <summary>
		/// PlayerPrefs Long 값을 읽는다.
		/// 키가 없거나 비정상적인 경우에는 기본값을 리턴한다.
		/// </summary>
		public static long GetLong( string key, long defaultValue )
		{
			long ret			= defaultValue;
			byte[] byteArray	= _GetString( key );

			if( null != byteArray && byteArray.Length > 0 ) {
				ret	= System.BitConverter.ToInt64( byteArray, 0 );
			}

			return ret;
		}

		/// <summary>
		/// PlayerPrefs Float 값을 읽는다.
		/// 키가 없거나 비정상적인 경우에는 기본값을 리턴한다.
		/// </summary>
		public static float GetFloat( string key, float defaultValue )
		{
			float ret			= defaultValue;
			byte[] byteArray	= _GetString( key );

			if( null != byteArray && byteArray.Length > 0 ) {
				ret	= System.BitConverter.ToSingle( byteArray, 0 );
			}

			return ret;
		}

		/// <summary>
		/// PlayerPrefs Double 값을 읽는다.
		/// 키가 없거나 비정상적인 경우에는 기본값을 리턴한다.
		/// </summary>
		public static double GetDouble( string key, double defaultValue )
		{
			double ret			= defaultValue;
			byte[] byteArray	= _GetString( key );

			if( null != byteArray && byteArray.Length > 0 ) {
				ret	= System.BitConverter.ToDouble( byteArray, 0 );
			}

			return ret;
		}

		/// <summary>
		/// PlayerPrefs String 값을 읽는다.
		/// 키가 없거나 비정상적인 경우에는 기본값을 리턴한다.
		/// </summary>
		public static string GetString( string key, string defaultValue )
		{
			string ret			= defaultValue;
			byte[] byteArray	= _GetString( key );

			if( null != byteArray && byteArray.Length > 0 ) {
				ret	= Encoding.UTF8.GetString( byteArray, 0, byteArray.Length );
			}

			return ret;
		}

		/// <summary>
		/// PlayerPrefs 키를 삭제한다.
		/// </summary>
		public static void DelKey( string key )
		{
			if( !_IsValidSeedKey( s_seedKeyBytes ) ) {
				return;
			}

			// Rebuilds the stored name exactly as _SetString does (Base64 of the key's SHA-1), so
			// the caller passes the plain key.
			string encryptedKey;
			using( SHA1Managed sha = new SHA1Managed() ) {
				byte[] originalKeyBytes	= Encoding.UTF8.GetBytes( key );
				byte[] hashedKeyBytes	= sha.ComputeHash( originalKeyBytes );
				encryptedKey			= Convert.ToBase64String( hashedKeyBytes );
			}

			PlayerPrefs.DeleteKey( encryptedKey );
		}
		#endregion	// public static methods

		#region private static methods
		/// <summary>
		/// seedKey가 유효한지 체크한다.
		/// </summary>
		private static bool _IsValidSeedKey( byte[] seedKeyBytes )
		{
			// This is the shared guard: null or zero-length seed bytes mean Init has not
			// succeeded.
			if( null == seedKeyBytes || seedKeyBytes.Length == 0 ) {
				Debug.LogWarning( "invalid prefs seed key" );
				return false;
			}
			return true;
		}


		/// <summary>
		/// Builds a 16-byte TripleDES key by adding each of the first 16 bytes of the key-name hash
		/// to the matching seed-hash byte. Each sum is truncated to a byte, e.g. 200 + 100 = 300
		/// becomes 44. s_seedKeyBytes must already be set, which the callers check first.
		/// </summary>
		private static byte[] _Make3DesSecretKey( byte[] prefKeyHash )
		{
			byte[] plainSecretKey = new byte[16];
			for( int i=0; i<plainSecretKey.Length; ++i ) {
				plainSecretKey[i]	= (byte)( prefKeyHash[i] + s_seedKeyBytes[i] );
			}
			return plainSecretKey;
		}

		
		/// <summary>
		/// 암호화된 데이터를 PlayerPrefs에 저장한다.
		/// </summary>
		private static void _SetString( string key, byte[] valueBytes )
		{
			string encryptedKey;
			string encryptedValue;

			using( SHA1Managed sha = new SHA1Managed() ) {
				byte[] originalKeyBytes	= Encoding.UTF8.GetBytes( key );
				byte[] hashedKeyBytes	= sha.ComputeHash( originalKeyBytes );
				// The 20 hash bytes Base64 encode to a 28-character name, the same on every call
				// with this key.
				encryptedKey			= Convert.ToBase64String( hashedKeyBytes );

				using TripleDESCryptoServiceProvider	des	= new TripleDESCryptoServiceProvider();
				// The per-entry key depends on both the key name and the seed, so the same value
				// under different keys encrypts differently, and a different seed cannot decrypt
				// it.
				des.Key		= _Make3DesSecretKey( hashedKeyBytes );
				// ECB with the provider's default padding: TransformFinalBlock pads to whole
				// 8-byte blocks, so a 4-byte int becomes one 8-byte block and 12 Base64
				// characters.
				des.Mode	= CipherMode.ECB;
				using ICryptoTransform	desEncryptor		= des.CreateEncryptor();
				byte[] encryptedValueBytes				= desEncryptor.TransformFinalBlock( valueBytes, 0, valueBytes.Length );
				encryptedValue							= Convert.ToBase64String( encryptedValueBytes );
			}

			// Overwrites any earlier value under this hashed name; PlayerPrefs.Save is not called
			// here.
			PlayerPrefs.SetString( encryptedKey, encryptedValue );
		}


		/// <summary>
		/// PlayerPrefs에서 바이너리 데이터를 읽는다.
		/// </summary>
		private static byte[] _GetString( string key )
		{
			if( !_IsValidSeedKey( s_seedKeyBytes ) ) {
				return null;
			}

			byte[] plainValueBytes = null;
			using( SHA1Managed sha = new SHA1Managed() ) {
				byte[] originalKeyBytes	= Encoding.UTF8.GetBytes( key );
				byte[] hashedKeyBytes	= sha.ComputeHash( originalKeyBytes );
				string encryptedKey		= Convert.ToBase64String( hashedKeyBytes );
				// A missing entry returns null, so the public getters fall back to their defaults.
				if( !PlayerPrefs.HasKey( encryptedKey ) ) {
					return null;
				}

				string encryptedValue		= PlayerPrefs.GetString( encryptedKey );
				try {
					byte[] encryptedValueBytes	= System.Convert.FromBase64String( encryptedValue );

					using TripleDESCryptoServiceProvider	des	= new TripleDESCryptoServiceProvider();
					// Decryption must derive the identical key, so the seed must match the one in
					// effect when the value was written.
					des.Key		= _Make3DesSecretKey( hashedKeyBytes );
					des.Mode	= CipherMode.ECB;
					using ICryptoTransform	desDecryptor		= des.CreateDecryptor();
					plainValueBytes							= desDecryptor.TransformFinalBlock( encryptedValueBytes, 0, encryptedValueBytes.Length );
				} catch( FormatException ) {
					return null;
				} catch( CryptographicException ) {
					return null;
				}
			}
			return plainValueBytes;
		}
		#endregion	// private static methods

		#region random string implement
		/// <summary>
		/// 랜덤 스트링 얻기.
		///	</summary>
		public static string GenerateRandomKey( int length, string allowedChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789" )
		{
			// A length of 0 is allowed and yields an empty string.
			if( length < 0 ) {
				throw new ArgumentOutOfRangeException( "length", "length cannot be less than zero." );
			} else if( string.IsNullOrEmpty( allowedChars ) ) {
				throw new ArgumentException( "allowedChars may not be empty." );
			}

			const int MAX_ALLOWED_CHARS	= 256;
			HashSet<char> charSet		= new HashSet<char>( allowedChars.ToCharArray() );	// 배열을 집합으로 변환. 및 중복 문자 배제.

			char[] allowedCharArray = new char[ charSet.Count ];
			charSet.CopyTo( allowedCharArray );
			// The limit of 256 matches the byte range, since each random byte from 0 to 255 picks
			// one character.
			if( MAX_ALLOWED_CHARS < allowedCharArray.Length ) {
				throw new ArgumentException( string.Format( "allowedChars may contain no more than {0} characters.", MAX_ALLOWED_CHARS ) );
			}

			var sb							= new StringBuilder();
			RNGCryptoServiceProvider rng	= new RNGCryptoServiceProvider();
			byte[] randomBytes				= new byte[128];

			// Draws 128 random bytes at a time and keeps refilling until enough characters survive
			// the rejection step.
			while( sb.Length < length ) {
				rng.GetBytes( randomBytes );
				for( int i = 0; i < randomBytes.Length && sb.Length < length; i++ ) {
					// Rejection sampling: bytes at or above the largest multiple of the alphabet
					// size are dropped, so b % size stays uniform. With the default 62 characters,
					// 256 % 62 = 8, so bytes 248 to 255 are skipped and each character gets
					// exactly 4 of the 248 kept values.
					int outOfRangeStart = MAX_ALLOWED_CHARS - MAX_ALLOWED_CHARS % allowedCharArray.Length;
					if( outOfRangeStart <= randomBytes[i] ) {
						continue;
					}
					sb.Append( allowedCharArray[ randomBytes[i] % allowedCharArray.Length ] );
				}
			}

			return sb.ToString();
		}
		#endregion	// random string implement

		#region random guid
		/// <summary>
		/// UUID 생성
		/// </summary>
		public static string GenerateGuidString()
		{
			Guid uuid						= Guid.NewGuid();
			// A 16-byte GUID encodes to 24 Base64 characters ending in two '=' padding characters.
			string encoded					= Convert.ToBase64String( uuid.ToByteArray() );	// Base64 인코딩 기능.

			// Dropping the padding leaves 22 characters, and removing '+' and '/' can shorten the
			// result further, so its length is at most 22 and not fixed.
			encoded			= encoded.Replace( "=", String.Empty );
			encoded			= encoded.Replace( "+", String.Empty );
			encoded			= encoded.Replace( "/", String.Empty );	// = 를 비롯한 여분의 것들을 지우기 위함.

			return encoded;
		}
		#endregion	// random guid

		#region private static variables
		/// <summary>
		/// The SHA-1 of the seed, set once by Init; null means not initialized, and every entry's
		/// TripleDES key depends on it.
		/// </summary>
		private static byte[]		s_seedKeyBytes	= null;
		#endregion	// private static variables
	}
} // namespace ObnoTro
