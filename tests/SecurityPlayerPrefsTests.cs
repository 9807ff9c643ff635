using System.IO;
using UnityEngine;
using ObnoTro;
using Xunit;

public class SecurityPlayerPrefsTests
{
	public SecurityPlayerPrefsTests()
	{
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
		Assert.Matches( "^[A-Za-z0-9]{1,22}$", guid );
		Assert.NotEqual( guid, SecurityPlayerPrefs.GenerateGuidString() );
	}
}
