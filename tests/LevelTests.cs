/*
 * Plays scenes 2 to 16 through Program.Run and checks the carpet, tipping, keys, goal, camera,
 * banner, minimap, floor and pause menu by reading object transforms, tags, materials and the text
 * each command returns. Every test calls Program.Start first and then drives frames and keys with
 * Run. Tipping tests read "sound ..." lines from that returned text.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scenes 2 to 16: the carpet, the tipping, keys, the goal and what shows around them.</summary>
public class LevelTests : Game {
	static Transform Carpet { get { return Find("Carpet").transform; } }

	/// <summary>
	/// A quaternion and its negation are the same rotation, so the absolute dot product is used. A
	/// value above 0.99999 means the Piece's rotation matches x degrees about the x axis.
	/// </summary>
	static void Turned(float x) {
		Quaternion q = Find("Piece").transform.rotation, r = Quaternion.Euler(new Vector3(x, 0, 0));
		Assert.True(System.Math.Abs(q.x * r.x + q.y * r.y + q.z * r.z + q.w * r.w) > 0.99999f);
	}

	[Fact]
	public void ALevelSavesItsNumberAndOnlyTheFirstStartsUnrolled() {
		// The saved number is one less than the scene index: scene 2 writes 1 and scene 5 writes
		// 4. Only scene 2 starts with the carpet at full length 8.
		Program.Start(2);
		Run("wait 1");
		Assert.Equal("1", File.ReadAllText("save.txt").Trim());
		Assert.Equal(8, Carpet.localScale.z);
		Program.Start(5);
		Run("wait 1");
		Assert.Equal("4", File.ReadAllText("save.txt").Trim());
		Assert.Equal(0, Carpet.localScale.z);
	}

	[Fact]
	public void TheCarpetRollsUnrollsWalksAndStopsWhereNoBoxLiesAhead() {
		Program.Start(3);
		// D rolls the carpet up to length 0 and carries it forward past z 22. The later arrow runs
		// find the far stop between 28 and 29 and the near stop between 9 and 10; extra presses at
		// either stop leave z unchanged.
		Run("wait 1", "D 60");
		Assert.Equal(0, Carpet.localScale.z);
		Assert.True(Carpet.position.z > 22);
		Run("RightArrow 240");
		float end = Carpet.position.z;
		Assert.InRange(end, 28, 29);
		Run("RightArrow 30");
		Assert.Equal(end, Carpet.position.z);
		Run("A 60");
		float length = Carpet.localScale.z;
		Assert.InRange(length, 1, 7);
		// After A unrolls, the carpet's front edge stays at the stop. Roller L sits on that edge
		// with x scale 0, and Roller R sits on the back edge with nonzero x scale.
		Assert.Equal(end, Carpet.position.z + length / 2, 0.1f);
		Assert.Equal(Carpet.position.z + length / 2, At("Roller L").z, 0.1f);
		Assert.Equal(Carpet.position.z - length / 2, At("Roller R").z, 0.1f);
		Assert.Equal(0, Find("Roller L").transform.localScale.x);
		Assert.True(Find("Roller R").transform.localScale.x > 0);
		Run("LeftArrow 150");
		Assert.True(Carpet.position.z + Carpet.localScale.z / 2 < end - 1);
		Run("LeftArrow 600");
		float start = Carpet.position.z;
		Assert.InRange(start, 9, 10);
		Run("LeftArrow 30");
		Assert.Equal(start, Carpet.position.z);
	}

	[Fact]
	public void WTipsThePieceAboutTheNearestBoxAndNoMoveStartsWhileOneRuns() {
		Program.Start(3);
		// Twenty frames after W, FLAG is still at y 1 and exactly one object with x scale 2.35
		// exists while the tip runs.
		Run("wait 1", "W", "wait 20");
		Assert.Equal(1, At("FLAG").y);
		Assert.Single(Engine.Objects, g => g.transform.localScale.x == 2.35f);
		// UpArrow pressed mid-tip is ignored. FLAG stays at y 1 for 23 more frames and drops to
		// zero on the next one, so a tip lasts about 44 frames. The end state is a single
		// 270-degree turn.
		Run("UpArrow", "wait 23");
		Assert.Equal(1, At("FLAG").y);
		Run("wait 1");
		Assert.Equal(Vector3.zero, At("FLAG"));
		Turned(270);
		Assert.Equal(new Vector3(0, 0, 20), At("Carpet"));
		Assert.DoesNotContain(Engine.Objects, g => g.transform.localScale.x == 2.35f);
	}

	/// <summary>
	/// Each call restarts scene 3 and returns only the text from the tip and the 50 frames after
	/// it. Sounds made during the setup moves never reach the assertions.
	/// </summary>
	static string TipAfter(string tip, params string[] moves) {
		Program.Start(3);
		Run("wait 1");
		Run(moves);
		return Run(tip, "wait 50");
	}

	[Fact]
	public void BoxesUnderTheCarpetAreCarriedOnlyByAKashirOrSabiPivotAndOnlyToAFreePlace() {
		// The same W gives no Piece sound after these moves but s1 after the others. An S after
		// the 66-frame setup gives no sound and leaves the piece at 90 degrees.
		Assert.DoesNotContain("sound Piece", TipAfter("W", "RightArrow 1", "LeftArrow 50"));
		Turned(270);
		Assert.Equal("kashir-box", Find("Box 18").renderer.material.name);
		Assert.Contains("sound Piece: s1", TipAfter("W", "RightArrow 1", "LeftArrow 90"));
		Assert.Contains("sound Piece: s1", TipAfter("W", "RightArrow 96", "LeftArrow 50"));
		Assert.Contains("sound Piece: s1", TipAfter("W", "RightArrow 66", "LeftArrow 50"));
		Turned(0);
		Assert.DoesNotContain("sound Piece", TipAfter("S", "RightArrow 66", "LeftArrow 50"));
		Turned(90);
		Program.Start(3);
		Run("wait 1", "RightArrow 1");
		// LeftArrow is pressed one frame at a time until the carpet reaches length 8, capped at
		// 300 frames. The full carpet then tips with sound s2 instead of s1.
		for (int i = 0; i < 300 && Carpet.localScale.z < 8; i++) Run("LeftArrow");
		Assert.Contains("sound Piece: s2", Run("W", "wait 50"));
		Turned(0);
	}

	[Fact]
	public void TheFirstLevelTakesNoTipping() {
		Program.Start(2);
		Run("wait 1", "W", "wait 50");
		Turned(0);
	}

	[Fact]
	public void TheLastKeyLightsTheGoalAndOpensThePath() {
		Program.Start(3);
		Run("wait 60");
		// Before the key is taken, the goal's red channel is 0.1 and Box 30 is tagged OBS.
		// Collecting the key parents it under the goal, shrinks it, raises the red channel to 1
		// and retags Box 30 as BOX.
		Assert.Equal(0.1f, Find("Goal").renderer.material.color.r, 3);
		Assert.Equal(20, Find("Key").transform.eulerAngles.y, 1);
		Assert.Equal("OBS", Find("Box 30").tag);
		string played = Run("LeftArrow 300");
		Assert.Contains("sound Key plays", played);
		Assert.Same(Find("Goal").transform, Find("Key").transform.parent);
		Assert.True(Find("Key").transform.localScale.x < 1);
		Assert.Equal(1, Find("Goal").renderer.material.color.r);
		Assert.Equal("BOX", Find("Box 30").tag);
	}

	[Fact]
	public void AtALitGoalTheScreenFadesAndTheNextSceneLoads() {
		Program.Start(2);
		Run("wait 1");
		// The loop walks right one frame at a time until the Fade alpha leaves zero, capped at 600
		// frames. The captured error log must not report a missing fadeOut receiver.
		for (int i = 0; i < 600 && Find("Fade").guiTexture.color.a == 0; i++) Run("RightArrow");
		Assert.DoesNotContain("fadeOut has no receiver", log.ToString());
		Run("wait 70");
		// After 70 frames the fade is opaque but scene 2 is still loaded. Scene 3 follows within
		// 120 more frames.
		Assert.True(Find("Fade").guiTexture.color.a >= 1);
		Assert.Equal(2, Application.loadedLevel);
		Run("wait 120");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void TheLastLevelLeadsBackToTheMenuAndADimGoalDoesNothing() {
		Program.Start(16);
		// Reaching the goal in scene 16 loads scene 1, the menu. The second half moves the unlit
		// goal onto the carpet and checks that no fade or load follows.
		Run("wait 1", "LeftArrow 300", "RightArrow 900", "wait 200");
		Assert.Equal(1, Application.loadedLevel);
		Program.Start(3);
		Run("wait 1");
		Find("Goal").transform.position = At("Carpet");
		Run("wait 240");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, Find("Fade").guiTexture.color.a);
	}

	[Fact]
	public void TheCameraPivotTurnsTheShortWayToTheCarpetsYawUnlessPaused() {
		Program.Start(3);
		Run("wait 1");
		Transform pivot = Camera.mainCamera.transform.parent;
		Find("Piece").transform.eulerAngles = new Vector3(0, 300, 0);
		Run("wait 1");
		// The pivot starts at yaw 0 and the carpet yaw is 300. After one frame the pivot is
		// between 340 and 360, so it turned 60 degrees through negative yaw rather than 300
		// through positive. While paused it stays at 300.
		Assert.InRange(pivot.eulerAngles.y, 340, 360);
		Run("wait 60");
		Assert.Equal(300, pivot.eulerAngles.y, 1);
		Run("Escape");
		Find("Piece").transform.eulerAngles = new Vector3(0, 60, 0);
		Run("wait 60");
		Assert.Equal(300, pivot.eulerAngles.y, 1);
	}

	/// <summary>
	/// Scene 3 shows the text "Level 2", in line with the saved-number offset.
	/// </summary>
	static float BannerTop() { return Engine.gui.Single(e => e.what == "Level 2").rect.y; }

	[Fact]
	public void TheBannerRisesStaysAndSlidesAwayOrGoesDownAtOnce() {
		Program.Start(3);
		Run("wait 1");
		// GUI y grows downward. The banner climbs 200 pixels from 868 to 668 within about 125
		// frames, holds until about frame 301, then slides down. Choosing restart from the pause
		// menu also sends it down within 10 frames.
		Assert.Equal(868, BannerTop(), 2f);
		Run("wait 125");
		Assert.Equal(668, BannerTop(), 2f);
		Run("wait 175");
		Assert.Equal(668, BannerTop(), 2f);
		Run("wait 10");
		Assert.True(BannerTop() > 668);
		Program.Start(3);
		Run("wait 125", "Escape", "DownArrow", "Return", "wait 10");
		Assert.True(BannerTop() > 668);
	}

	[Fact]
	public void MGrowsAndShrinksTheMinimap() {
		Program.Start(2);
		Camera map = Find("Minimap").GetComponent<Camera>();
		// Each M eases the minimap over 120 frames, out to 150 by 150 pixels and back to zero
		// width.
		Run("M", "wait 120");
		Assert.Equal(150, map.rect.width * Screen.width, 0);
		Assert.Equal(150, map.rect.height * Screen.height, 0);
		Run("M", "wait 120");
		Assert.Equal(0, map.rect.width);
	}

	[Fact]
	public void TheFloorIsSizedAndTiledByItsGrid() {
		Program.Start(2);
		Run("wait 1");
		Transform floor = Find("Floor").transform;
		// The texture tiling is half the floor's scale on each axis, 8 to 4 and 32 to 16, and the
		// offset is 0.5. The vectors are compared through their string form.
		Assert.Equal(new Vector3(0, 32, 8), floor.localScale);
		Assert.Equal("(4.0, 16.0)", floor.GetComponent<Renderer>().material.mainTextureScale.ToString());
		Assert.Equal("(0.5, 0.5)", floor.GetComponent<Renderer>().material.mainTextureOffset.ToString());
	}

	static GameObject Tagged(string tag) { return GameObject.FindGameObjectWithTag(tag); }

	[Fact]
	public void EscapeRaisesThePauseMenuWhichHoldsThePlayUntilClosedAndRebuilt() {
		Program.Start(3);
		Run("wait 1");
		GameObject first = Tagged("FarshMenu2");
		Run("Escape");
		// While paused, Pause State sits at y 1 and the cloth is enabled. Movement and tipping are
		// ignored, so the carpet stays at z 20 and the piece stays unturned.
		Assert.Equal(1, At("Pause State").y);
		Assert.True(Tagged("FarshMenu").GetComponent<InteractiveCloth>().enabled);
		Run("RightArrow 30", "W", "wait 50");
		Assert.Equal(new Vector3(0, 0, 20), At("Carpet"));
		Turned(0);
		Run("Escape");
		Assert.Equal(0, At("Pause State").y);
		Assert.Null(Tagged("hang"));
		// After unpausing, the "hang" object is still absent at frame 85 and exists by frame 87,
		// together with a new FarshMenu2. R rebuilds FarshMenu2 again and leaves exactly one.
		Run("wait 84");
		Assert.Null(Tagged("hang"));
		Run("wait 2");
		Assert.NotSame(first, Tagged("FarshMenu2"));
		Assert.NotNull(Tagged("hang"));
		Assert.False(Tagged("FarshMenu").GetComponent<InteractiveCloth>().enabled);
		first = Tagged("FarshMenu2");
		Run("R", "wait 1");
		Assert.Single(GameObject.FindGameObjectsWithTag("FarshMenu2"));
		Assert.NotSame(first, Tagged("FarshMenu2"));
	}

	static string Shown() { return Tagged("FarshMenu").renderer.material.mainTexture.name; }

	[Fact]
	public void ThePauseMenuPicksAnEntryAndRestartFadesThenReloadsTheLevel() {
		Program.Start(3);
		Run("wait 1", "Escape");
		Assert.Equal("pause", Shown());
		// Moving down from "pause" shows restart, then main menu, then quit, and wraps back to
		// "pause"; UpArrow steps the other way. S moves down like DownArrow and W moves up like
		// UpArrow.
		Assert.Contains("sound Pause Cloth: click", Run("DownArrow"));
		Assert.Equal("pause-restart", Shown());
		Run("S");
		Assert.Equal("pause-main-menu", Shown());
		Run("DownArrow", "DownArrow");
		Assert.Equal("pause", Shown());
		Run("UpArrow");
		Assert.Equal("pause-quit", Shown());
		Run("W", "UpArrow", "Return", "wait 60");
		Assert.True(Find("Fade").guiTexture.color.a > 0.5f);
		float time = Time.timeSinceLevelLoad;
		Run("wait 60");
		Assert.Equal(3, Application.loadedLevel);
		// A reload resets timeSinceLevelLoad, so a smaller value proves scene 3 really loaded
		// again and was not just left running.
		Assert.True(Time.timeSinceLevelLoad < time);
		Run("wait 60");
		Assert.Single(GameObject.FindGameObjectsWithTag("FarshMenu2"));
		Assert.Equal("pause", Shown());
	}

	[Fact]
	public void ThePauseMenuLeadsToTheMenuOrQuitsAndRReloadsAtAnyTime() {
		Program.Start(3);
		Run("wait 1", "Escape", "UpArrow", "Return", "wait 80");
		Assert.True(Engine.quit);
		Program.Start(3);
		Run("wait 1", "Escape", "UpArrow", "UpArrow", "Return", "wait 84");
		// After main menu is chosen, exactly one InGameMenuFix is on the camera at frame 85, and
		// scene 1 is loaded by frame 121. R reloads within the same Run call, with no wait.
		Assert.Single(Camera.mainCamera.gameObject.GetComponents<InGameMenuFix>());
		Run("wait 36");
		Assert.Equal(1, Application.loadedLevel);
		Program.Start(3);
		Run("wait 60");
		float time = Time.timeSinceLevelLoad;
		Run("R");
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(Time.timeSinceLevelLoad < time);
	}
}
