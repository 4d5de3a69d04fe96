/*
 * Xunit tests that drive the menu and game scenes through Host.Step and check object state, the
 * prefs file and the sign-in service's records. Parallel runs are turned off because every test
 * shares static state: SceneManager.objects, the prefs file, Console.Out, Input.touches and
 * Social.Active. The constructor resets all of these and rebuilds the menu, and a test's first
 * Step runs each behaviour's Start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a first run: no prefs file, the service not activated, the menu scene built.
public class SceneTests {
	public SceneTests() {
		File.Delete(PlayerPrefs.path);
		Social.Active = null;
		Input.touches = new Touch[0];
		Application.isPlaying = true;
		Host.BuildMenu();
	}

	/// <summary>
	/// Returns null when no object has the name, which lets tests check that a scene was replaced.
	/// </summary>
	static GameObject Get(string name) => SceneManager.objects.Find(o => o.name == name);
	static string TextOf(string name) => Get(name).GetComponent<Text>().text;
	static string SpriteOf(string name) => Get(name).GetComponent<Image>().sprite?.name;
	/// <summary>
	/// Overwrites the whole prefs file with key=value lines.
	/// </summary>
	static void Prefs(string text) => File.WriteAllText(PlayerPrefs.path, text);

	/// <summary>
	/// Debug.Log writes to the console, so swapping Console.Out captures everything the action
	/// logs.
	/// </summary>
	static string Printed(Action act) {
		var before = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		act();
		Console.SetOut(before);
		return printed.ToString();
	}

	/// <summary>
	/// The empty file gives defaults, with the Main panel shown, 6 planets, volume on and score 0;
	/// stored menuLevel 2 opens Custom instead.
	/// </summary>
	[Theory]
	[InlineData("", true, "6", "VolOn", "0")]
	[InlineData("menuLevel=2\ngameScore=700\ncustomPlanets=9\nvolume=0\n", false, "9", "VolOff", "700")]
	public void MenuOpensWithDefaultsOrStoredValues(string prefs, bool main, string planets, string volume, string score) {
		Prefs(prefs);
		Host.Step("");
		Assert.Equal(main, Get("Main").activeSelf);
		Assert.Equal(!main, Get("Custom").activeSelf);
		Assert.Equal(planets, TextOf("Planets"));
		Assert.Equal(volume, SpriteOf("Button_prop"));
		Assert.Equal(score, TextOf("Score"));
	}

	[Theory]
	[InlineData("Button_play", 1, 2)]
	[InlineData("Button_random_play", 2, 1)]
	public void PlayButtonsSetModeAndOpenGameScene(string button, int gameMode, int menuLevel) {
		Prefs("menuLevel=2\n");
		Host.Step("");
		// The image is fetched before the click because the same step replaces the menu scene; the
		// reference still shows the sprite set at the click.
		var image = Get(button).GetComponent<Image>();
		Host.Step(button);
		Assert.Equal("Load", image.sprite.name);
		Assert.Equal(gameMode, PlayerPrefs.GetInt("gameMode"));
		Assert.Equal(menuLevel, PlayerPrefs.GetInt("menuLevel"));
		// Music present and Menu gone show that the game scene was built within that one step.
		Assert.NotNull(Get("Music"));
		Assert.Null(Get("Menu"));
	}

	[Fact]
	public void VolumeButtonTogglesSpriteAndMenuMusic() {
		Host.Step("");
		var music = Get("Menu music").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Host.Step("Button_prop");
		Assert.Equal(0, PlayerPrefs.GetInt("volume"));
		Assert.Equal("VolOff", SpriteOf("Button_prop"));
		Assert.False(music.isPlaying);
		Host.Step("Button_prop");
		Assert.Equal(1, PlayerPrefs.GetInt("volume"));
		Assert.Equal("VolOn", SpriteOf("Button_prop"));
		Assert.True(music.isPlaying);
	}

	/// <summary>
	/// Trace: the count starts at 6 and minus keeps it at 6. Ten pluses reach 16 and the last two
	/// leave it there; one minus gives 15, which is stored.
	/// </summary>
	[Fact]
	public void PlanetCountStaysWithinSixToSixteen() {
		Host.Step("");
		Host.Step("Button_minus");
		Assert.Equal("6", TextOf("Planets"));
		for (int i = 0; i < 12; i++) Host.Step("Button_plus");
		Assert.Equal("16", TextOf("Planets"));
		Host.Step("Button_minus");
		Assert.Equal("15", TextOf("Planets"));
		Assert.Equal(15, PlayerPrefs.GetInt("customPlanets"));
	}

	[Fact]
	public void PanelButtonsSwitchPanelsAndUnknownNameChangesNothing() {
		Prefs("menuLevel=2\n");
		Host.Step("");
		Host.Step("Button_backTomain");
		Assert.True(Get("Main").activeSelf);
		Assert.False(Get("Custom").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("menuLevel"));
		Host.Step("Button_random");
		Assert.False(Get("Main").activeSelf);
		Assert.True(Get("Custom").activeSelf);
		Host.Step("Button_Info");
		Assert.True(Get("Information").activeSelf);
		Host.Step("Information");
		Assert.False(Get("Information").activeSelf);

		// The constructor adds this object to the scene, and buttonName is called directly. The
		// state string covers the prefs text and every object's active flag and sprite, so any
		// change would show.
		var unknown = new GameObject("Button_other");
		Func<string> state = () => File.ReadAllText(PlayerPrefs.path)
			+ string.Join(",", SceneManager.objects.Select(o => o.activeSelf + o.GetComponent<Image>()?.sprite?.name));
		string before = state();
		Get("Menu").GetComponent<menuButtons>().buttonName(unknown);
		Assert.Equal(before, state());
	}

	[Fact]
	public void LikeOpensStoreAddressAndExitQuits() {
		Host.Step("");
		// OpenURL only logs its address, so the printed output is checked.
		Assert.Contains("open https://play.google.com/store/apps/details?id=YOUR_APP_ID", Printed(() => Host.Step("Button_like")));
		Assert.True(Application.isPlaying);
		// Quit clears isPlaying, which ends Main's read loop.
		Host.Step("Button_exit");
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void RingShowsLevelProgress() {
		Prefs("gameLevel=60\n");
		Host.Step("");
		Assert.Equal(0.5f, Get("Level").GetComponent<Image>().fillAmount);
		Assert.Equal("50%", TextOf("Progress"));
	}

	[Fact]
	public void BackgroundShowsOneOfItsSix() {
		Host.Step("");
		Assert.Matches("^fon[1-6]$", SpriteOf("Background"));
	}

	[Fact]
	public void NeutronTurnsBySpeedEachFrame() {
		var neutron = Get("Neitron").transform;
		for (int frame = 1; frame <= 2; frame++) {
			Host.Step("");
			// After frame n the turn is expected to be 2n degrees, read back from w and compared
			// to three decimals.
			Assert.Equal(2 * frame, 2 * Math.Acos(neutron.rotation.W) * 180 / Math.PI, 3);
		}
	}

	[Fact]
	public void PlanetGrowsToScaleMax() {
		Host.BuildGame();
		Host.Step("");
		// A single frame is expected to bring the planet to scaleMax.
		Assert.Equal(3, Get("Planet").transform.localScale.x);
	}

	[Fact]
	public void GameMusicPlaysOneClipLoopingAndFollowsVolume() {
		Prefs("volume=1\n");
		Host.BuildGame();
		Host.Step("");
		var music = Get("Music").GetComponent<AudioSource>();
		Assert.Matches("^game[1-3]$", music.clip.name);
		Assert.True(music.loop);
		Assert.True(music.isPlaying);
		// The volume key is changed between frames, and the music is expected to follow it on the
		// next step.
		PlayerPrefs.SetInt("volume", 0);
		Host.Step("");
		Assert.False(music.isPlaying);
		PlayerPrefs.SetInt("volume", 1);
		Host.Step("");
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void MenuMusicWritesDefaultVolumeOnFirstFrameThenPlays() {
		// An inactive object's behaviours are skipped by Frame, leaving the volume key to the
		// music object.
		Get("Menu").SetActive(false);
		var music = Get("Menu music").GetComponent<AudioSource>();
		Host.Step("");
		Assert.Equal(1, PlayerPrefs.GetInt("volume"));
		Assert.False(music.isPlaying);
		Host.Step("");
		Assert.True(music.isPlaying);
		Assert.True(music.loop);
		Assert.Equal("menu", music.clip.name);
	}

	[Fact]
	public void PinchMovesCameraForwardAsFingersCloseAndBackAsTheyPart() {
		Host.BuildGame();
		var camera = Get("Camera").transform;
		// A finger distance of 300, then the same 300, leaves z unchanged. Closing to 200 raises
		// z, towards the scene from -10, and parting to 400 lowers it.
		Host.Step("touch 0 0 300 0");
		float z = camera.position.z;
		Host.Step("touch 0 0 300 0");
		Assert.Equal(z, camera.position.z);
		Host.Step("touch 0 0 200 0");
		Assert.True(camera.position.z > z);
		z = camera.position.z;
		Host.Step("touch 0 0 400 0");
		Assert.True(camera.position.z < z);
		// After lifting, 500 is closer than the new start 600, though farther than the old 300.
		Host.Step("touch");
		Host.Step("touch 0 0 600 0");
		z = camera.position.z;
		Host.Step("touch 0 0 500 0");
		Assert.True(camera.position.z > z);
	}

	[Fact]
	public void SignInReportsScoreAndFirstThreeAchievements() {
		Prefs("gameScore=5000\n");
		var service = Get("Play Games").GetComponent<GPService>();
		// Before the first frame the service is not activated, so neither screen prints anything.
		Assert.Equal("", Printed(() => { service.ShowLeaderboard(); service.ShowAchives(); }));
		Host.Step("");
		Assert.Equal(5000, Social.Active.scores["LEADERBOARD_ID_PLACEHOLDER"]);
		Assert.Equal(new[] { "ACHIEVEMENT_ID_1_PLACEHOLDER", "ACHIEVEMENT_ID_2_PLACEHOLDER", "ACHIEVEMENT_ID_3_PLACEHOLDER" },
			Social.Active.achievements.Keys.OrderBy(id => id));
		string screens = Printed(() => { Host.Step("leaderboard"); Host.Step("achievements"); });
		Assert.Contains("LEADERBOARD_ID_PLACEHOLDER: " + Social.localUser.id + " 5000", screens);
		Assert.Contains("ACHIEVEMENT_ID_3_PLACEHOLDER: 100% unlocked", screens);
	}

	[Fact]
	public void SignInWithoutSavedScoreReportsZeroAndNoAchievement() {
		Host.Step("");
		// GetInt reads a missing gameScore as 0, which is still reported, but no achievement is
		// recorded.
		Assert.Equal(0, Social.Active.scores["LEADERBOARD_ID_PLACEHOLDER"]);
		Assert.Empty(Social.Active.achievements);
	}
}
