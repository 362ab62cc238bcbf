/*
 * Plays scene 1, the main menu, with and without a save.txt written by Save. It checks the entry
 * order and wrap-around, new game, continue, credits and quit. It also checks the music sources
 * and tagged objects that carry over between the menu and a level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scene 1: the main menu, its music and the objects that outlive a level load.</summary>
public class MenuTests : Game {
	/// <summary>
	/// The menu carpet's texture name shows which entry is selected.
	/// </summary>
	static string Selected() { return Find("Menu Carpet").renderer.material.mainTexture.name; }

	[Fact]
	public void WithoutASaveTheMenuOpensOnNewGameAndSkipsContinue() {
		Program.Start(1);
		Run("wait 1");
		// With no save, the menu has three entries: new game, credits and quit. DownArrow and S
		// move down, W moves up, and the selection wraps at both ends.
		Assert.Equal("menu-only-new-game", Selected());
		Assert.Contains("sound Menu Carpet: click", Run("DownArrow"));
		Assert.Equal("menu-only-credits", Selected());
		Run("S");
		Assert.Equal("menu-only-quit", Selected());
		Run("DownArrow");
		Assert.Equal("menu-only-new-game", Selected());
		Run("W");
		Assert.Equal("menu-only-quit", Selected());
	}

	[Fact]
	public void ASavedLevelOffersContinueFirst() {
		Save(3);
		Program.Start(1);
		Run("wait 1");
		// With a save, Continue is selected first and Quit sits just above it when wrapping
		// upward.
		Assert.Equal("menu-continue", Selected());
		Run("DownArrow");
		Assert.Equal("menu-new-game", Selected());
		Run("UpArrow", "UpArrow");
		Assert.Equal("menu-quit", Selected());
	}

	[Fact]
	public void NewGameZoomsFadesAndLoadsTheFirstLevelEvenWithASave() {
		Save(3);
		Program.Start(1);
		Run("wait 1", "DownArrow", "Return");
		// Choosing New Game removes the Logo at once. The field of view stays at 60 until after
		// frame 71 and then narrows; the fade starts after frame 76; scene 2 is loaded by frame
		// 241.
		Assert.Null(Find("Logo"));
		Run("wait 70");
		Assert.Equal(60, Camera.mainCamera.fieldOfView);
		Run("wait 5");
		Assert.True(Camera.mainCamera.fieldOfView < 60);
		Assert.Equal(0, Find("Menu Fade").guiTexture.color.a);
		Run("wait 105");
		Assert.True(Find("Menu Fade").guiTexture.color.a > 0);
		Run("wait 60");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ContinueLoadsTheSceneAfterTheSavedLevel() {
		Save(3);
		Program.Start(1);
		// Save 3 loads scene 4, the scene that writes 3, since each scene saves its index minus
		// one.
		Run("wait 1", "Return", "wait 240");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void CreditsRiseTogetherAndPartAgainWhileTheSelectionWaits() {
		Program.Start(1);
		Run("wait 120");
		Assert.Equal(1.8f, At("Credits1").z, 1);
		Assert.Equal(-1.8f, At("Credits2").z, 1);
		Run("DownArrow", "Return", "wait 240");
		// When opened, both credit objects sit at y 4.5 with matching z. Arrows make no click and
		// leave the selection unchanged. Escape, or a second Return, returns them to y 0, 3.5
		// apart.
		Assert.Equal(4.5f, At("Credits1").y, 1);
		Assert.InRange(At("Credits1").z - At("Credits2").z, -0.2f, 0.2f);
		Assert.DoesNotContain("click", Run("DownArrow", "UpArrow"));
		Assert.Equal("menu-only-credits", Selected());
		Run("Escape", "wait 240");
		Assert.Equal(0, At("Credits1").y, 1);
		Assert.Equal(3.5f, At("Credits1").z - At("Credits2").z, 1);
		Run("Return", "wait 240", "Return", "wait 240");
		Assert.Equal(0, At("Credits1").y, 1);
	}

	[Fact]
	public void QuitStopsTheGame() {
		Program.Start(1);
		Run("wait 1", "UpArrow", "Return");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PersistentObjectsOutliveALevelAndAreClearedBackInTheMenu() {
		Program.Start(2);
		Run("wait 1");
		// Returning to the menu leaves exactly one Music object and one "khar" object, not a copy
		// from each scene.
		Assert.Single(GameObject.FindGameObjectsWithTag("khar"));
		Assert.Equal("delete", Find("Music").tag);
		Assert.Equal("IsMenu", Find("Pause State").tag);
		Run("Escape", "DownArrow", "DownArrow", "Return", "wait 120");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Single(Engine.Objects, g => g.name == "Music");
		Assert.Single(GameObject.FindGameObjectsWithTag("khar"));
	}

	[Fact]
	public void MenuMusicGivesWayToLevelMusicAndBack() {
		Program.Start(1);
		Run("wait 1");
		AudioSource[] music = Find("Music").GetComponents<AudioSource>();
		// The two Music sources swap volumes: the second plays in the menu and the first plays in
		// a level.
		Assert.Equal(new[] { 0f, 1f }, music.Select(a => a.volume));
		Run("Return", "wait 300");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(new[] { 1f, 0f }, music.Select(a => a.volume));
		Run("Escape", "DownArrow", "DownArrow", "Return", "wait 120");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new[] { 0f, 1f }, Find("Music").GetComponents<AudioSource>().Select(a => a.volume));
	}

	[Fact]
	public void Load1LoadsTheSceneAfterTheSavedLevelOrTheNextScene() {
		Save(3);
		Program.Start(1);
		Run("wait 1");
		// Called directly, LoadLevel goes to the scene after the saved level. Once save.txt is
		// deleted, it goes to scene 2.
		Find("Menu Carpet").GetComponent<Load1>().LoadLevel();
		Run("wait 1");
		Assert.Equal(4, Application.loadedLevel);
		System.IO.File.Delete("save.txt");
		Program.Start(1);
		Run("wait 1");
		Find("Menu Carpet").GetComponent<Load1>().LoadLevel();
		Run("wait 1");
		Assert.Equal(2, Application.loadedLevel);
	}
}
