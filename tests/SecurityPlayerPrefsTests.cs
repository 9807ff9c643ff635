/*
 * Tests SecurityPlayerPrefs against a fresh temporary prefs file. It round-trips each value type
 * and checks that neither a key name nor a string value appears as plain text in the file. It also
 * checks that a write made with no seed key is not saved, and how GenerateRandomKey validates its
 * arguments.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using ObnoTro;
using Xunit;

public class SecurityPlayerPrefsTests
{
	public SecurityPlayerPrefsTests()
	{
		// xUnit builds a new instance for each test, so each test gets its own empty file and runs
		// Init again.
		PlayerPrefs.path = Path.GetTempFileName();
		SecurityPlayerPrefs.Init( "CatchBall_Mem" );
	}

	[Fact]
	public void ValuesAreSavedEncryptedUnderHashedKeysReadBackAndDeleted()
	{
		SecurityPlayerPrefs.SetInt( "int", -7 );
		SecurityPlayerPrefs.SetLong( "long", 1L << 40 );
		SecurityPlayerPrefs.SetFloat( "float", 1.5f );
		SecurityPlayerPrefs.SetDouble( "double", -2.25 );
		SecurityPlayerPrefs.SetString( "string", "Catch" );

		// Reads the raw file to show that neither the key name nor the plain value is stored as
		// written.
		string saved = File.ReadAllText( PlayerPrefs.path );
		Assert.DoesNotContain( "string", saved );
		Assert.DoesNotContain( "Catch", saved );
		Assert.Equal( -7, SecurityPlayerPrefs.GetInt( "int", 0 ) );
		Assert.Equal( 1L << 40, SecurityPlayerPrefs.GetLong( "long", 0 ) );
		Assert.Equal( 1.5f, SecurityPlayerPrefs.GetFloat( "float", 0.0f ) );
		Assert.Equal( -2.25, SecurityPlayerPrefs.GetDouble( "double", 0.0 ) );
		Assert.Equal( "Catch", SecurityPlayerPrefs.GetString( "string", "" ) );

		SecurityPlayerPrefs.DelKey( "int" );
		Assert.Equal( 3, SecurityPlayerPrefs.GetInt( "int", 3 ) );

		Assert.Matches( "^[A-Za-z0-9]{16}$", SecurityPlayerPrefs.GenerateRandomKey( 16 ) );
		string guid = SecurityPlayerPrefs.GenerateGuidString();
		// The GUID string is at most 22 alphanumeric characters and differs between calls.
		Assert.Matches( "^[A-Za-z0-9]{1,22}$", guid );
		Assert.NotEqual( guid, SecurityPlayerPrefs.GenerateGuidString() );
	}

	[Fact]
	public void NothingIsSavedBeforeInitAndAMissingKeyGivesTheDefault()
	{
		// Clears the private seed key by reflection so SetString runs without one, then restores
		// it so the later read works.
		FieldInfo seedKey = typeof( SecurityPlayerPrefs ).GetField( "s_seedKeyBytes", BindingFlags.NonPublic | BindingFlags.Static );
		object seedKeyBytes = seedKey.GetValue( null );
		seedKey.SetValue( null, null );
		SecurityPlayerPrefs.SetString( "early", "saved" );
		seedKey.SetValue( null, seedKeyBytes );

		Assert.Equal( "default", SecurityPlayerPrefs.GetString( "early", "default" ) );
	}

	[Fact]
	public void GenerateRandomKeyRefusesBadArgumentsAndUsesOnlyTheAllowedCharacters()
	{
		Assert.Throws<ArgumentOutOfRangeException>( () => SecurityPlayerPrefs.GenerateRandomKey( -1 ) );
		Assert.Throws<ArgumentException>( () => SecurityPlayerPrefs.GenerateRandomKey( 4, "" ) );
		// Characters 0 to 256 make 257 distinct ones, which the call rejects as too many.
		string tooMany = new string( Enumerable.Range( 0, 257 ).Select( i => (char)i ).ToArray() );
		Assert.Throws<ArgumentException>( () => SecurityPlayerPrefs.GenerateRandomKey( 4, tooMany ) );

		// The repeated letters in "abba" are accepted, and 300 draws from it must use only a and b
		// and include both.
		string key = SecurityPlayerPrefs.GenerateRandomKey( 300, "abba" );
		Assert.Matches( "^[ab]{300}$", key );
		Assert.Contains( 'a', key );
		Assert.Contains( 'b', key );
	}
}
