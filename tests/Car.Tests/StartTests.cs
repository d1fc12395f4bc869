/*
 * Checks the saved defaults and the menu text that a first start of the main scene writes and
 * shows.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartSavesDefaultsAndShowsTheMenu()
	{
		Play.Scene();
		Assert.Equal(new string('0', 25), Play.Do("prefs myskins"));
		Assert.Equal(44, Play.Do("prefs myflags").Length);
		Assert.Equal("1", Play.Do("prefs gas_lev"));
		Assert.Equal("01/25", Play.Do("show unlohow"));
		Assert.Equal("0", Play.Do("show coins"));
		Assert.Equal("Make five police cars crash!", Play.Do("show tk12/box/en"));
		Assert.Empty(Engine.Errors);
	}
}
