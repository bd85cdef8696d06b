/*
 * Drives the game through Program's text commands and checks scene contents, sprites, score and
 * level names. Because Application state is static, each test instance first calls Setup again,
 * presses Start so that Main is built, and then looks up the GameControll. Tests clone walkers
 * directly from its prefabs instead of waiting for them to spawn, then feed clicks, waits and
 * presses.
 */
using UnityEngine;
using Xunit;

public class GameTests {
	readonly GameControll game;

	public GameTests() {
		Program.Setup();
		Program.Run("press Start");
		game = GameObject.Find("GameController").GetComponent<GameControll>();
	}

	/// <summary>
	/// Clones at y -2.5, the height at which a walker rests on the ground.
	/// </summary>
	static GameObject Place(GameObject prefab, float x) => (GameObject)Object.Instantiate(prefab, new Vector3(x, -2.5f, 0), Quaternion.identity);

	// Drops a gift that lands on the walker, and runs until it hits.
	GameObject Drop(GameObject prefab) {
		var walker = Place(prefab, 2);
		Program.Run("click -1.2");
		// Runs at most 99 one-frame steps, stopping as soon as bombing starts or the score leaves
		// zero, so a missed gift ends the loop instead of spinning forever.
		for (int i = 0; i < 99 && !game.IsBombing() && game.GetScore() == 0; i++) Program.Run("");
		return walker;
	}

	static string Sprite(string bomb) => GameObject.Find(bomb).GetComponent<SpriteRenderer>().sprite.name;

	[Fact]
	public void StartButtonLoadsMain() {
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void WalkersComeInFasterAsTheScoreGrows() {
		Program.Run("wait 61");
		Place(game.OtakuPrefab, 0);
		Place(game.CouplePrefab, 0);
		for (int i = 0; i < 12; i++) game.gameObject.SendMessage("Oteck");
		Program.Run("");
		var walkers = Application.scene.FindAll(o => o.name.EndsWith("(Clone)"));
		Assert.Equal(3, walkers.Count);
		Assert.All(walkers, o => Assert.Equal(-7, o.GetComponent<Rigidbody2D>().velocity.x));
	}

	[Fact]
	public void GiftOnSingleWalkerScoresOnceAndHeFallsOff() {
		var walker = Drop(game.OtakuPrefab);
		Assert.Equal("Score : 1", game.ScoreLabel.text);
		Assert.Equal("Get", walker.GetComponent<Animator>().trigger);
		Assert.Null(GameObject.Find("Present(Clone)"));
		// A second trigger, using the prefab's own collider, must leave the score at 1.
		walker.SendMessage("OnTriggerEnter2D", game.PresentPrefab.GetComponent<Collider2D>());
		Assert.Equal(1, game.GetScore());
		Program.Run("wait 150");
		Assert.DoesNotContain(walker, Application.scene);
	}

	[Fact]
	public void GiftOnCoupleSetsOffTheBombsAndEndsTheRound() {
		var walker = Drop(game.CouplePrefab);
		Program.Run("wait 2");
		var x = walker.transform.position.x;
		Assert.Equal(("Bomber", "invisible"), (Sprite("Bomb1"), Sprite("Bomb3")));
		Program.Run("wait 60");
		Assert.Equal(x, walker.transform.position.x);
		Assert.Equal(("Bomber", "invisible"), (Sprite("Bomb3"), Sprite("Bomb2")));
		// The level is expected to still be Main after these frames and to become Ending on the
		// very next one.
		Program.Run("wait 117");
		Assert.Equal("Main", Application.loadedLevelName);
		Program.Run("");
		Assert.Equal("Ending", Application.loadedLevelName);
	}

	[Fact]
	public void EndScreenReplaysAndQuits() {
		// LoadLevel only marks the level as pending; the following one-frame Run applies it.
		Application.LoadLevel("Ending");
		Program.Run("");
		Program.Run("press Replay");
		Assert.Equal("Start", Application.loadedLevelName);
		Application.LoadLevel("Ending");
		Program.Run("");
		// Run returns false once the press has set Application.quit.
		Assert.False(Program.Run("press Quit"));
	}
}
