/*
 * Fills the engine's table of scene builders. Engine.Load runs a builder only after it has dropped
 * the last scene's objects and set Application.loadedLevel, so a builder only creates objects.
 * Each object comes from Make and joins the live list at once. The builder then adds components
 * and fills the scripts' fields, so those fields are set before the next frame starts the scripts.
 * Menu also builds the pause carpet as a prefab kept out of the scene and places one copy of it,
 * while Level builds one layout that varies only with the loaded index.
 */
using UnityEngine;

/// <summary>
/// The host's part of the engine: builds in code the plain objects that each scene's scripts ask
/// for, as the engine's scene loader would. Assets are blank placeholders with names.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Scenes 2 to 16 share one builder, which tells them apart by Application.loadedLevel; loading
	/// an index with no entry, such as 17, throws KeyNotFoundException from the dictionary lookup
	/// in Engine.Load.
	/// </summary>
	public static void Register() {
		Engine.scenes[0] = Bench;
		Engine.scenes[1] = Menu;
		for (int i = 2; i <= 16; i++) Engine.scenes[i] = Level;
	}

	/// <summary>
	/// The parent is set while the new object is still at the origin and unturned, and the parent
	/// setter keeps world values, so x, y and z then land as local coordinates, and the object
	/// stays unturned in the world even under a turned parent.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, Transform parent = null, string tag = "Untagged") {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Each call makes a fresh Material, so no two objects share one; with no texture, Program
	/// prints the material's colour, white by default, in place of a texture name.
	/// </summary>
	static void Show(GameObject g, string material, string texture = null) {
		Renderer r = g.AddComponent<Renderer>();
		r.material = new Material(material);
		if (texture != null) r.material.mainTexture = new Texture(texture);
	}

	/// <summary>Scene 0: the scripts that no level uses.</summary>
	static void Bench() {
		GameObject carpet = Make("Carpet", 0, 0, 0);
		Show(carpet, "carpet");
		carpet.AddComponent<farsh>().ostovane = Make("Roll", 0, 0.5f, 1);
		GameObject ball = Make("Ball", 3, 5, 0);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<physics>();
		Credits credits = Make("Credits", 0, 0, 0).AddComponent<Credits>();
		credits.cred1 = Make("Credits1", 6, 0, 0);
		credits.cred2 = Make("Credits2", 6, 0, 0);
		Make("Spinner", -3, 0, 0).AddComponent<Rot>();
	}

	/// <summary>Scene 1: the main menu, the music and the pause menu's state.</summary>
	static void Menu() {
		GameObject camera = Make("Main Camera", 0, 1, -10, null, "MainCamera");
		camera.AddComponent<Camera>();
		GameObject carpet = Make("Menu Carpet", 0, 0, 0);
		Show(carpet, "menu", "menu-continue");
		carpet.AddComponent<AudioSource>();
		MenuCarpet menu = carpet.AddComponent<MenuCarpet>();
		carpet.AddComponent<Load1>();
		menu.t1 = new Texture("menu-continue");
		menu.t2 = new Texture("menu-new-game");
		menu.t3 = new Texture("menu-credits");
		menu.t4 = new Texture("menu-quit");
		menu.t1_2 = new Texture("menu-only-new-game");
		menu.t1_3 = new Texture("menu-only-credits");
		menu.t1_4 = new Texture("menu-only-quit");
		menu.sndefx = new AudioClip("click");
		menu.g = Make("Logo", 0, 2, 0);
		Show(menu.g, "logo", "logo");
		menu.gu = Make("Menu Fade", 0, 0, 0);
		menu.gu.AddComponent<GUITexture>().color = new Color(0, 0, 0, 0);
		menu.cred1 = Make("Credits1", 4, 0, 0);
		menu.cred2 = Make("Credits2", 4, 0, 0);
		GameObject music = Make("Music", 0, 0, 0);
		dontdestroy play = music.AddComponent<dontdestroy>();
		play.u = music.AddComponent<AudioSource>();
		play.u2 = music.AddComponent<AudioSource>();
		music.AddComponent<DontDes>();
		GameObject state = Make("Pause State", 0, 0, 0, null, "IsMenu");
		state.AddComponent<DontDes>();
		GameObject prefab = PauseCarpet();
		// Once KeepOut has taken the prefab out, its scripts never run, it is never printed, and
		// Engine.Load never drops it, so MenuCarpet2 can hold it across loads; the copy at (0, 3,
		// -6) is a new set of live objects.
		Engine.KeepOut(prefab);
		state.AddComponent<MenuCarpet2>().Farshh = prefab;
		Object.Instantiate(prefab, new Vector3(0, 3, -6), Quaternion.identity);
	}

	/// <summary>The pause menu's cloth carpet, hung from a hanger.</summary>
	static GameObject PauseCarpet() {
		GameObject root = Make("Pause Carpet", 0, 0, 0, null, "FarshMenu2");
		GameObject cloth = Make("Pause Cloth", 0, 0, 0, root.transform, "FarshMenu");
		cloth.AddComponent<InteractiveCloth>().enabled = false;
		Show(cloth, "pause", "pause");
		cloth.AddComponent<AudioSource>();
		Mneu mneu = cloth.AddComponent<Mneu>();
		mneu.t1 = new Texture("pause");
		mneu.t2 = new Texture("pause-restart");
		mneu.t3 = new Texture("pause-main-menu");
		mneu.t4 = new Texture("pause-quit");
		mneu.sndefx = new AudioClip("click");
		Make("Hanger", 0, 1, 0, root.transform, "hang");
		return root;
	}

	/// <summary>Scenes 2 to 16: one row of boxes along z with the carpet on it at 20 and the
	/// goal past its far end. From 18 to 24 the boxes may carry others, 26 never moves, and a box
	/// beside 22 blocks a carried one. From scene 3 on a key lies beside 12 and an OBS block at 30
	/// closes the row.</summary>
	static void Level() {
		// Engine.Load sets the index before calling this builder, so scene 2 gets no key and no
		// OBS block, and scenes 3 to 16 get both.
		bool locked = Application.loadedLevel > 2;
		GameObject camera = Make("Main Camera", 0, 5, 10, null, "MainCamera");
		camera.AddComponent<Camera>();
		Init follow = camera.AddComponent<Init>();
		GameObject overlay = Make("Fade", 0, 0, 0);
		overlay.AddComponent<GUITexture>().color = new Color(0, 0, 0, 0);
		camera.AddComponent<Fade>().gu = overlay;
		GameObject minimap = Make("Minimap", 0, 0, 0);
		Draw draw = minimap.AddComponent<Draw>();
		draw.C = minimap.AddComponent<Camera>();
		draw.t = new Texture2D("minimap-frame");
		Level banner = Make("Banner", 0, 0, 0, null, "levell").AddComponent<Level>();
		banner.t1 = new Texture("banner-back");
		banner.t2 = new Texture("banner-front");
		banner.gs = new GUISkin("skin");
		banner.pas = new Font("font");
		GameObject floor = Make("Floor", 0, -0.5f, 23);
		Show(floor, "floor", "grid");
		Grid grid = floor.AddComponent<Grid>();
		grid.x = 4;
		grid.y = 16;
		grid.z = 0.5f;
		GameObject flag = Make("FLAG", 0, 0, 0);

		GameObject piece = Make("Piece", 0, 0, 0);
		Rotate rotate = piece.AddComponent<Rotate>();
		GameObject carpet = Make("Carpet", 0, 0, 20, piece.transform);
		Show(carpet, "carpet", "carpet");
		farsh2 roll = carpet.AddComponent<farsh2>();
		roll.CL = Roller("Roller L", piece.transform);
		roll.CR = Roller("Roller R", piece.transform);
		roll.FLAG = flag;
		follow.f = carpet;
		rotate.farsh = carpet;
		rotate.FLAG = flag;
		// Local (0, 1, 0) and (0, -1, 0) under Roller L, which sits at (0, 0, 20) turned 90
		// degrees about z, give world (-1, 0, 20) and (1, 0, 20); f3 and f4 do the same under
		// Roller R.
		rotate.f1 = Make("f1", 0, 1, 0, roll.CL.transform);
		rotate.f2 = Make("f2", 0, -1, 0, roll.CL.transform);
		rotate.f3 = Make("f3", 0, 1, 0, roll.CR.transform);
		rotate.f4 = Make("f4", 0, -1, 0, roll.CR.transform);
		rotate.kashiMaterial = new Material("kashir-box");
		rotate.s1 = new AudioClip("s1");
		rotate.s2 = new AudioClip("s2");
		rotate.s3 = new AudioClip("s3");
		rotate.s4 = new AudioClip("s4");

		GameObject copy = Make("Mirror Root", 0, -0.01f, 20);
		GameObject mirror = Make("Mirror", 0, 0, 0, copy.transform);
		Show(mirror, "carpet", "carpet");
		MakeSame same = mirror.AddComponent<MakeSame>();
		same.FARSH = mirror;
		same.fars = carpet;
		same.Cl1 = roll.CL;
		same.CR1 = roll.CR;
		same.Cl2 = Make("Mirror Roller L", 0, 0, 0, copy.transform);
		same.CR2 = Make("Mirror Roller R", 0, 0, 0, copy.transform);
		Show(same.Cl2, "roller", "roller");
		Show(same.CR2, "roller", "roller");
		roll.l = same.L = Make("Marker L", 0, 0, 0, copy.transform);
		roll.r = same.R = Make("Marker R", 0, 0, 0, copy.transform);

		// Nine materials for the nine boxes from z 10 to 26 use index (z - 10) / 2, so z 18 takes
		// index 4, z 20 to 24 take 5 to 7 and z 26 takes 8; the z <= 26 test keeps z 28, which
		// would give index 9, off the array.
		string[] materials = { "stone-box", "stone-box", "stone-box", "stone-box", "sabi-box", "kashir-box", "kashir-box", "kashir-box", "Meshk-box" };
		for (int z = 10; z <= 36; z += 2)
			Show(Make("Box " + z, 0, 0, z, null, locked && z == 30 ? "OBS" : "BOX"), z <= 26 ? materials[(z - 10) / 2] : "stone-box");
		Show(Make("Box beside 22", 2, 0, 22, null, "BOX"), "stone-box");
		Show(Make("Goal", 0, 0, 37, null, "Goal"), "goal");
		if (locked) {
			GameObject k = Make("Key", 0.8f, 0, 12, null, "Key");
			k.AddComponent<AudioSource>();
			k.AddComponent<key>();
		}
	}

	/// <summary>A roller turned so that its axis, local y, lies across the row.</summary>
	static GameObject Roller(string name, Transform piece) {
		GameObject roller = Make(name, 0, 0, 20, piece);
		// Euler(0, 0, 90) turns local y, (0, 1, 0), to world (-1, 0, 0), across a row that runs
		// along z.
		roller.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
		Show(roller, "roller", "roller");
		return roller;
	}
}
