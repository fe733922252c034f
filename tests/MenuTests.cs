using UnityEngine;
using Xunit;

public class MenuTests : Game {

	[Fact]
	public void PlayOpensLevelSelectionWithOnlyLevelOneOpen () {
		var output = Play ("click Play");
		Assert.Contains ("Scene loaded: LevelSelectionScene", output);
		Assert.Contains ("Ad shown", output);
		Assert.False (Locked (1));
		for (int level = 2; level <= 10; level++) Assert.True (Locked (level));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelID"));
		Assert.Equal ("2D/LevelSelection/1_2", Sprite ("1"));
	}
}
