using System.Linq;
using Xunit;

// The rules that the jobs rest on, through the example's scene.
public class RuleTests : GameTest
{
	[Theory]
	[InlineData( "ad skipped" )]
	[InlineData( "ad failed" )]
	[InlineData( "ad notready" )]
	public void AReviveAdNotWatchedGoesToTheMenuAndTheNextRoundShootsBalls( string ad )
	{
		Start();
		Play();
		LoseAllHearts( true );
		scene.Command( ad );
		scene.Click( "YesRevive" );
		Assert.Contains( "message: FINISH", Screen );

		Until( () => scene.UI_Select.activeSelf );
		Play();
		scene.Frames( 120 );
		Assert.NotEmpty( scene.Balls() );
	}
}
