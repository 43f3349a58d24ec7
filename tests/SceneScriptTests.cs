/*
 * Builds a few scene objects by hand with Make, wires their fields as a scene would, and drives
 * them with Engine.Step and Engine.Run, with touches and taps fed through Input. The checks cover
 * the opening story, player dragging and slow mode, scrolling limits, removal of far objects,
 * weather bands, music kept across a scene load, and skill texts.
 */
using UnityEngine;
using Xunit;

public class SceneScriptTests : GameTest {

	/// <summary>
	/// The label needs TypewriterEffect beside the controller; one frame runs the controller so
	/// that the first line is shown.
	/// </summary>
	static UILabel Opening(int langage) {
		GlobalParam.langage = langage;
		UILabel label = Make<UILabel>("Label");
		label.gameObject.AddComponent<TypewriterEffect>();
		label.gameObject.AddComponent<OpeningControoler>().label = label;
		Engine.Step();
		return label;
	}

	[Fact]
	public void OpeningStoryPagesOnTapsAndLoadsHome() {
		Assert.Equal("- 無限ダンジョン -", Opening(0).text);
		Engine.Reset();
		string loaded = null;
		// The loader only records which level was asked for.
		Engine.sceneLoader = level => loaded = level;
		UILabel label = Opening(1);
		Assert.Equal("- Infinite Dungeon -", label.text);
		// A tap made before any time has passed does not turn the page; each of the next four
		// taps, made 0.35 s apart, shows the next line.
		Tap();
		Assert.Equal("- Infinite Dungeon -", label.text);
		for (int i = 1; i < 5; i++) {
			Engine.Run(0.35f);
			Tap();
		}
		Assert.Equal("...in search of the ultimate item that no one has yet found...", label.text);
		Assert.Null(loaded);
		// After the last line, the next tap asks for Home, and Unity's overloaded == reports the
		// destroyed label as null.
		Engine.Run(0.35f);
		Tap();
		Assert.Equal("Home", loaded);
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.True(label == null);
	}

	[Fact]
	public void PlayerDragsInsideTheAreaSlowsWhenLiftedAndDrifts() {
		// The drag scale follows MoveSpeed: with 0.2, a delta of (10, 5) moves the player by (0.2,
		// 0.1), and the shadow follows on x.
		PlayerPrefs.SetFloat("MoveSpeed", 0.2f);
		PlayerPrefs.SetInt("SlowMode", 1);
		GlobalParam.nowStep = GlobalParam.STEP.GAME;
		ScorpController player = Make<ScorpController>("Player");
		player.gameObject.AddComponent<CharacterController>();
		player.target = player.gameObject;
		player.childorennObj = new GameObject("Shadow");
		player.slowMode = new GameObject("Slow");
		player.slowMode.SetActive(false);
		Engine.Step();

		Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, 5) });
		Engine.Step();
		Assert.Equal(0.2f, player.transform.position.x, 4);
		Assert.Equal(0.1f, player.transform.position.y, 4);
		Assert.Equal(0.2f, player.childorennObj.transform.position.x, 4);
		// A very large drag stops at the area's edge, (1.68, -2.15), whatever the size of the
		// delta.
		Input.touches[0] = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(1000, -1000) };
		Engine.Step();
		Assert.Equal(1.68f, player.transform.position.x, 4);
		Assert.Equal(-2.15f, player.transform.position.y, 4);

		// With SlowMode on, lifting every touch sets the time scale to 0.1 and shows the slow
		// indicator; a stationary touch restores both.
		Input.touches.Clear();
		Engine.Step();
		Assert.Equal(0.1f, Time.timeScale);
		Assert.True(player.slowMode.activeSelf);
		Input.touches.Add(new Touch { phase = TouchPhase.Stationary });
		Engine.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(player.slowMode.activeSelf);

		GameObject other = new GameObject("Enemy");
		other.transform.position = player.transform.position + new Vector3(0, 3, 0);
		// With the enemy 3 units above, one frame moves the player to y -1.15 and scales it to
		// 0.9.
		player.DropDead(other);
		Engine.Step();
		Assert.Equal(-1.15f, player.transform.position.y, 4);
		Assert.Equal(0.9f, player.transform.localScale.x, 4);
	}

	[Fact]
	public void ScrollingStopsAtTheFinalDistance() {
		GlobalParam.nowStep = GlobalParam.STEP.GAME;
		GlobalParam.distance = 30;
		CameraMove camera = Make<CameraMove>("Main Camera");
		camera.tag = "MainCamera";
		camera.player = new GameObject("Player");
		ObjMove wall = Make<ObjMove>("Wall");
		FloorMover floor = Make<FloorMover>("Floor");
		floor.MoveChangePosY = 10;
		floor.door = Engine.Prefab("Door");
		floor.door.tag = "Door";
		// At distance 30, one second of scrolling moves the camera up 0.65 and the wall down by
		// the same amount.
		Engine.Run(1);
		Assert.Equal(0.65f, camera.transform.position.y, 2);
		Assert.Equal(-0.65f, wall.transform.position.y, 2);

		// Once the camera reaches 6.5, the floor moves to its MoveChangePosY of 10.
		camera.transform.position = new Vector3(0, 6.5f, 0);
		Engine.Step();
		Assert.Equal(10f, floor.transform.position.y, 2);
		GlobalParam.distance = 20;
		// At distance 20 with the camera at 16.5, a door is placed at y 20; after it is destroyed
		// the floor stays at 10.
		camera.transform.position = new Vector3(0, 16.5f, 0);
		Engine.Step();
		GameObject door = GameObject.FindWithTag("Door");
		Assert.Equal(20f, door.transform.position.y, 2);
		Object.Destroy(door);
		Engine.Run(0.1f);
		Assert.Null(GameObject.FindWithTag("Door"));
		Assert.Equal(10f, floor.transform.position.y, 2);

		// A distance of 1 stops the camera, as do a destroyed player and the GAMEOVER step even
		// with a new player.
		GlobalParam.distance = 1;
		Vector3 at = camera.transform.position;
		Engine.Step();
		Assert.Equal(at.y, camera.transform.position.y);
		GlobalParam.distance = 20;
		Object.Destroy(camera.player);
		Engine.Step();
		at = camera.transform.position;
		Engine.Step();
		Assert.Equal(at.y, camera.transform.position.y);
		GlobalParam.nowStep = GlobalParam.STEP.GAMEOVER;
		camera.player = new GameObject("Player");
		Engine.Step();
		Assert.Equal(at.y, camera.transform.position.y);
	}

	[Fact]
	public void FarObjectsGoAndCloudsComeBack() {
		// With the camera at y 8, the object at 0.9 is destroyed within a frame, while the one at
		// 2 is kept.
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 8, 0);
		WallObjDell near = Make<WallObjDell>("Near");
		near.camera = camera;
		near.transform.position = new Vector3(0, 2, 0);
		WallObjDell far = Make<WallObjDell>("Far");
		far.camera = camera;
		far.transform.position = new Vector3(0, 0.9f, 0);
		cloudMove cloud = Make<cloudMove>("Cloud");
		Engine.Step();
		Assert.True(far == null);
		Assert.False(near == null);
		// A cloud moved out to x -6.5 is placed back in a range, x -2 to 3 and y 4 to 11.
		cloud.transform.position = new Vector3(-6.5f, 0, 1);
		Engine.Step();
		Assert.InRange(cloud.transform.position.x, -2f, 3f);
		Assert.InRange(cloud.transform.position.y, 4f, 11f);
	}

	[Fact]
	public void WeatherBandsSetTheirBonusesAfterTheFirstClear() {
		// Before any floor is cleared the weather sets nothing: the drop bonus keeps its earlier 9
		// and the fine sky stays hidden.
		GlobalParam.wetherDropBunas = 9;
		WetherControoler none = Weather();
		Engine.Step();
		Assert.Equal(9, GlobalParam.wetherDropBunas);
		Assert.False(none.fineObj.activeSelf);

		// Each row holds the lowest roll of a band, then the drop bonus and rare-monster value
		// expected for it; the last band runs up to 99.
		int[,] bands = { { 0, 5, 0 }, { 10, 0, 1 }, { 75, 0, 3 }, { 88, 3, 5 }, { 95, 5, 7 } };
		for (int b = 0; b < 5; b++) {
			Engine.Reset();
			PlayerPrefs.SetInt("ClearDansion", 1);
			// Searches for a seed whose first roll of 0 to 99 falls in the band, then reseeds so
			// the controller's first draw gives that same roll.
			for (int seed = 0; ; seed++) {
				Random.InitState(seed);
				int roll = Random.Range(0, 100);
				if (roll >= bands[b, 0] && (b == 4 || roll < bands[b + 1, 0])) {
					Random.InitState(seed);
					break;
				}
			}
			WetherControoler w = Weather();
			Engine.Run(0.5f);
			Assert.Equal(bands[b, 1], GlobalParam.wetherDropBunas);
			Assert.Equal(bands[b, 2], GlobalParam.wetherReaMonsterApper);
			Assert.Equal(b == 0, w.fineObj.activeSelf);
			Assert.Equal(b >= 3, w.rainObj.activeSelf && w.rainSprite.activeSelf);
			Assert.Equal(b != 0 && b != 3, w.wetherMaterial.gameObject.activeSelf);
			if (b != 0 && b != 3) Assert.Same(w.wetherMaterials[b], w.wetherMaterial.material);
			float offset = w.wetherObjMove.GetComponent<MeshRenderer>().sharedMaterial.GetTextureOffset("_MainTex").x;
			// In every band but the first, the cloud texture offset equals time times speed,
			// wrapped into 0 to 1.
			Assert.Equal(b == 0 ? 0f : Mathf.Repeat(Time.time * w.wetherObjMove.speed, 1), offset, 4);
			Assert.InRange(w.wetherObjMove.transform.position.y, 5.9f, 9.4f);
		}
	}

	/// <summary>
	/// Builds the weather controller with five materials and its sky, cloud, rain and fine objects,
	/// all inactive so the test sees only what the controller turns on.
	/// </summary>
	static WetherControoler Weather() {
		WetherControoler w = Make<WetherControoler>("Weather");
		w.wetherMaterials = new Material[5];
		for (int i = 0; i < 5; i++) w.wetherMaterials[i] = new Material();
		w.wetherMaterial = Make<MeshRenderer>("Sky");
		w.wetherObjMove = Make<WetherObjMove>("Clouds");
		w.wetherObjMove.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		w.rainObj = new GameObject("Rain");
		w.rainSprite = new GameObject("RainSprite");
		w.fineObj = new GameObject("Fine");
		w.rainObj.SetActive(false);
		w.rainSprite.SetActive(false);
		w.fineObj.SetActive(false);
		return w;
	}

	[Fact]
	public void FlaggedMusicSurvivesASceneLoad() {
		AudioDontDestroy kept = Make<AudioDontDestroy>("BGM");
		kept.notDestroyFlg = true;
		AudioDontDestroy copy = Make<AudioDontDestroy>("BGM copy");
		GameObject scenery = new GameObject("Scenery");
		// One frame lets the music objects start before the load, after which only the flagged one
		// survives.
		Engine.Step();
		Application.LoadLevel("Home");
		Engine.Step();
		Assert.False(kept == null);
		Assert.True(copy == null);
		Assert.True(scenery == null);
	}

	[Fact]
	public void SkillTextsInBothLanguagesAndClose() {
		Assert.Equal("自分のHPを[ffcc00]40[-]回復する", SkillDetealWindow.SkillTextShowJP(0, 40, 0));
		Assert.Equal("Increases attack power by [fff700]12[-] for 5 seconds.", SkillDetealWindow.SkillTextShowEn(2, 12, 5));
		// Unknown skill numbers, 8 for Japanese and -1 for English, give an empty text.
		Assert.Equal("", SkillDetealWindow.SkillTextShowJP(8, 1, 1));
		Assert.Equal("", SkillDetealWindow.SkillTextShowEn(-1, 1, 1));
		SkillDetealWindow window = Make<SkillDetealWindow>("Window");
		GlobalParam.WindowOpenFlg = true;
		// Close clears WindowOpenFlg and hides the window.
		window.Close();
		Assert.False(GlobalParam.WindowOpenFlg);
		Assert.False(window.gameObject.activeSelf);
	}
}
