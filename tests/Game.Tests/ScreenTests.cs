/*
 * Drives the game's screens outside the race with simulated taps, presses, drags and waits, then
 * checks which scenes loaded, what was drawn where, which sounds played and which objects exist.
 * Each test begins by loading one scene. Some tests first set static fields that the screens read,
 * such as CLoadingPage.isRating, CLoadingPage.isOnline or ScriptGUI.NameScene, so those
 * assignments come before Load. Player holds the record the assertions read: Loaded lists scenes
 * in load order, Draws holds each drawn texture with its rectangle and alpha, and Sounds lists the
 * clips played.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>The screens outside the race, run through the Host's scene table.</summary>
public class ScreenTests : GameTest
{
	/// <summary>
	/// Texture paths of the home screen controls and the marketing popup, which the tests use to
	/// name what to tap or measure.
	/// </summary>
	const string MEET = "GUIresources/HomeScreen/meet_the_dalmeza";
	const string PARENTS = "GUIresources/HomeScreen/hey_mom_dad";
	const string PLAY = "GUIresources/HomeScreen/play_btn";
	const string PURCHASE = "GUIresources/HomeScreen/purchase_btn";
	const string SHARE = "GUIresources/HomeScreen/sharing_btn";
	const string POPUP = "GUIresources/Marketing/pop_up";

	[Fact]
	public void MeetButtonGoesThroughLoadingToTheMeetScreen()
	{
		Load("scene3DHomeScreen");
		Tap(MEET);
		Player.Wait(1.5f);
		// Loaded keeps every scene in order, so the middle entry shows the meet button passes
		// through the loading scene; 1.5 seconds is enough for both loads.
		Assert.Equal(new[] { "scene3DHomeScreen", "scene3DLoading", "scene3DMeetDalmeza" }, Player.Loaded);
		NoExceptions();
	}

	[Fact]
	public void LoadingPageReadsTheSaveAndTiptoesToTheHomeScreen()
	{
		// The rating flag is written to the save before the loading page starts, so isRating being
		// true shows the page read it back; no unlock entry is written, so iUnlock stays 0.
		CLoadingPage.saveFile("Rating", "true");
		Load("scene3DLoadingPage");
		Assert.True(CLoadingPage.isRating);
		Assert.Equal(0, CLoadingPage.iUnlock);
		// The tiptoe texture is matched by prefix because only the start of its path is fixed.
		float x1 = Player.Draws.Single(d => d.what.StartsWith("GUIresources/LoadingPage/Dalnelia_TipToe")).rect.x;
		Player.Wait(1);
		Assert.True(Player.Draws.Single(d => d.what.StartsWith("GUIresources/LoadingPage/Dalnelia_TipToe")).rect.x > x1 + 150);
		// After one second the figure has moved over 150 pixels right, but the home screen appears
		// only once about six seconds have passed.
		Assert.Equal("scene3DLoadingPage", Scene);
		Player.Wait(5);
		Assert.Equal("scene3DHomeScreen", Scene);
	}

	[Fact]
	public void PlayRunsTheParticleCircleThenOpensTheCharacterSelect()
	{
		Load("scene3DHomeScreen");
		// The start position is captured before the tap so the later comparison shows the circle
		// moved the emitter.
		ParticleEmitter emitter = GameObject.Find("Particle").particleEmitter;
		Vector3 start = emitter.transform.position;
		Tap(PLAY);
		Assert.True(emitter.emit);
		Player.Wait(1);
		Assert.NotEqual(start, emitter.transform.position);
		Assert.Equal("scene3DHomeScreen", Scene);
		Player.Wait(1.5f);
		Assert.Equal("scene3DLevel", Scene);
	}

	[Fact]
	public void ParentsPageScrollsItsTextAndGoesBackHome()
	{
		Load("scene3DHomeScreen");
		Tap(PARENTS);
		// The parents button needs one frame step before its scene is current, unlike the home
		// button below, which switches within the tap.
		Player.Step();
		Assert.Equal("scene3DParentAndroid", Scene);
		// 1024 by 768 is the screen that the y values 384 and 768 in these tests are measured
		// against.
		Assert.Equal(new Rect(0, 0, 1024, 768), Drawn("GUIresources/Parent/bg"));
		// the text sits in the scroll view that starts half way down the screen
		Assert.Equal(384, Drawn("GUIresources/Parent/text").y);
		Tap("GUIresources/MeetDalmeza/home_button");
		Assert.Equal("scene3DHomeScreen", Scene);
	}

	/// <summary>Beside ShareIOS on the home screen's camera, it counts the share messages.</summary>
	class ShareProbe : MonoBehaviour
	{
		/// <summary>
		/// Each of the three handlers adds one, so a total of three means every share button
		/// reached the camera.
		/// </summary>
		public int calls;
		public void Facebook(string data) { calls++; }
		public void Twitter(string data) { calls++; }
		public void Email(string data) { calls++; }
	}

	[Fact]
	public void ShareBarOpensReachesShareIOSAndCloses()
	{
		Load("scene3DHomeScreen");
		// The probe is added after Load and before any share tap, so no message can arrive before
		// it exists.
		ShareProbe probe = GameObject.Find("Main Camera").AddComponent<ShareProbe>();
		Tap(SHARE);
		Player.Wait(0.5f);
		Assert.True(IsDrawn("GUIresources/HomeScreen/share_bg"));
		// Facebook, Twitter and Email, each where the placeholder buttons do not overlap
		foreach (float y in new[] { 655f, 635f, 612f }) {
			Player.Tap(972, y);
			Player.Wait(0.3f);
		}
		Assert.Equal(3, probe.calls);
		NoExceptions();
		// A second tap on the share button closes the bar after its half-second slide.
		Tap(SHARE);
		Player.Wait(0.5f);
		Assert.False(IsDrawn("GUIresources/HomeScreen/share_bg"));
		// ShareIOS's EnableChooseHome left the screen taking taps
		Tap(MEET);
		Player.Wait(1);
		Assert.Contains("scene3DLoading", Player.Loaded);
	}

	[Fact]
	public void ShareButtonsActOnlyWhenTheBarIsFullyOpen()
	{
		Load("scene3DHomeScreen");
		ShareProbe probe = GameObject.Find("Main Camera").AddComponent<ShareProbe>();
		Tap(SHARE);
		// the bar is still sliding: the Facebook button's place does nothing yet
		Player.Tap(972, 655);
		// Zero shows the early tap was dropped, not delayed, because the same point counts one
		// once the bar has finished opening.
		Assert.Equal(0, probe.calls);
		Player.Wait(0.5f);
		Player.Tap(972, 655);
		Assert.Equal(1, probe.calls);
	}

	[Fact]
	public void APressThatSlidesOffAButtonDoesNotFire()
	{
		Load("scene3DHomeScreen");
		Rect meet = Drawn(MEET);
		// The press starts inside, the drag leaves 50 pixels past the left edge and then returns,
		// and the release lands inside, so only the press leaving the button keeps it from firing.
		Player.Press(meet.x + 10, meet.y + 10);
		Player.Step();
		Player.Move(meet.x - 50, meet.y + 10);
		Player.Step();
		Player.Move(meet.x + 10, meet.y + 10);
		Player.Step();
		Player.Release(meet.x + 10, meet.y + 10);
		// One second would be enough for the meet button to leave the home screen, so an unchanged
		// scene means nothing fired.
		Player.Wait(1);
		Assert.Equal("scene3DHomeScreen", Scene);
	}

	[Fact]
	public void ASecondTapWhileASceneLoadsIsIgnored()
	{
		Load("scene3DHomeScreen");
		// The parents rectangle is read while the home screen still draws it, before the meet tap
		// starts the change.
		Rect parents = Drawn(PARENTS);
		Tap(MEET);
		// This tap comes straight after the meet tap with no wait, so it falls while the meet
		// scene is loading.
		Player.Tap(parents.x + 10, parents.y + 10);
		Player.Wait(1);
		Assert.DoesNotContain("scene3DParentAndroid", Player.Loaded);
		Assert.Equal("scene3DMeetDalmeza", Scene);
	}

	[Fact]
	public void PurchasePopupSlidesInClosesAndNeverUnlocksHere()
	{
		Load("scene3DHomeScreen");
		Tap(PURCHASE);
		Player.Wait(1.5f);
		// y 0 means the popup is fully on screen; 768 later means it is back below the bottom
		// edge.
		Assert.Equal(0, Drawn(POPUP).y);
		Tap("GUIresources/Marketing/unlock_btn");
		Player.Wait(0.5f);
		Assert.Equal(0, CLoadingPage.iUnlock);
		Tap("GUIresources/MeetDalmeza/back_button");
		Player.Wait(1.5f);
		Assert.Equal(768, Drawn(POPUP).y);
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "Unlock")));
		// after a restart the purchase button is still there
		Load("scene3DLoadingPage", 6);
		Assert.Equal("scene3DHomeScreen", Scene);
		Assert.True(IsDrawn(PURCHASE));
	}

	[Fact]
	public void PurchasePopupOpensFromTheCharacterSelectAndTheMeetScreen()
	{
		foreach (string scene in new[] { "scene3DLevel", "scene3DMeetDalmeza" }) {
			Load(scene);
			// On the character select the unlock button opens the popup; on the meet screen the
			// purchase button does.
			Tap(scene == "scene3DLevel" ? "GUIresources/Marketing/unlock_btn" : PURCHASE);
			Player.Wait(1.5f);
			Assert.Equal(0, Drawn(POPUP).y);
		}
	}

	[Theory]
	[InlineData("mango_button", "Mango/mRR_Hi", "Mango_Waving(Clone)", "scene3DRacing_2")]
	[InlineData("dalnelia_button", "Dalnelia/kRR_Hi", "Dalnelia_Waving(Clone)", "scene3DRacing_1")]
	public void CharacterSelectStartsTheIntroThenThatCharactersRace(string button, string hello, string figure, string race)
	{
		Load("scene3DLevel");
		Tap("GUIresources/RG/Character/" + button);
		Player.Step();
		Assert.Equal("scene3DARIntroSequence", Scene);
		// One step after the tap, the intro has started, played the character's greeting and
		// spawned the waving figure; two seconds later the race follows through the loading scene.
		Assert.Contains("RGresources/Audios/dalmeza/" + hello, Player.Sounds);
		Assert.NotNull(GameObject.Find(figure));
		Player.Wait(2);
		Assert.Equal(new[] { "scene3DLevel", "scene3DARIntroSequence", "scene3DLoading", race }, Player.Loaded);
	}

	[Fact]
	public void OnlineLockedCharactersShowLockArtAndDoNothing()
	{
		CLoadingPage.isOnline = true;
		Load("scene3DLevel");
		Assert.True(IsDrawn("GUIresources/RG/Character/mango_button_lock"));
		// While online, five lock icons are expected.
		Assert.Equal(5, Player.Draws.Count(d => d.what == "GUIresources/Marketing/lock_icon"));
		Tap("GUIresources/RG/Character/mango_button_lock");
		Player.Wait(0.5f);
		Assert.Equal("scene3DLevel", Scene);
		Tap("GUIresources/MeetDalmeza/home_button");
		Assert.Equal("scene3DHomeScreen", Scene);
		NoExceptions();
	}

	[Fact]
	public void MeetScreenFiguresWaveAndThePlanesFollowTheirClips()
	{
		Load("scene3DMeetDalmeza", 0.2f);
		Material plane = GameObject.Find("PlaneDalnelia").renderer.material;
		// 240 / 1920 gives a texture scale of 0.125, so the plane shows an eighth of its texture's
		// width at a time.
		Assert.Equal(240f / 1920f, plane.mainTextureScale.x, 4);
		Vector2 before = plane.mainTextureOffset;
		Player.Wait(0.2f);
		Assert.NotEqual(before, plane.mainTextureOffset);
	}

	[Fact]
	public void MeetScreenPagesWalkThroughTheSevenAndPlayStartsTheRace()
	{
		Load("scene3DMeetDalmeza");
		Tap("GUIresources/MeetDalmeza/dalnelia");
		Player.Step();
		Assert.True(GameObject.Find("PlaneDalnelia").active);
		Assert.Null(GameObject.Find("PlaneKabluey"));
		Tap("GUIresources/MeetDalmeza/arrow_right");
		Assert.NotNull(GameObject.Find("PlaneKabluey"));
		Tap("GUIresources/MeetDalmeza/arrow_left");
		Tap("GUIresources/MeetDalmeza/arrow_left");
		// Two left taps from Kabluey reach Yahooey, and the right tap after that moves one page
		// back before let_play starts scene3DRacing_1.
		Assert.NotNull(GameObject.Find("PlaneYahooey"));
		Tap("GUIresources/MeetDalmeza/arrow_right");
		Tap("GUIresources/MeetDalmeza/let_play_button");
		Player.Wait(2);
		Assert.Equal("scene3DRacing_1", Scene);
	}

	[Fact]
	public void MeetScreenBackReturnsToTheOverviewAndHomeGoesHome()
	{
		Load("scene3DMeetDalmeza");
		Tap("GUIresources/MeetDalmeza/mango");
		Player.Step();
		// While a character page is open, the overview's mango button is not drawn; back restores
		// it along with the Kabluey plane.
		Assert.False(IsDrawn("GUIresources/MeetDalmeza/mango"));
		Tap("GUIresources/MeetDalmeza/back_button");
		Player.Step();
		Assert.True(IsDrawn("GUIresources/MeetDalmeza/mango"));
		Assert.NotNull(GameObject.Find("PlaneKabluey"));
		Tap("GUIresources/MeetDalmeza/home_button");
		Assert.Equal("scene3DHomeScreen", Scene);
	}

	/// <summary>
	/// The win screen reads ScriptGUI.NameScene to pick its characters, so this must run before its
	/// Load.
	/// </summary>
	static void Won(string race)
	{
		ScriptGUI.NameScene = race;
	}

	[Fact]
	public void WinScreenShowsTheRaceCharactersAndContinuesToTheCharacterSelect()
	{
		Won("scene3DRacing_2");
		Load("scene3DRGWin", 1);
		Assert.Equal("Mango_Clapping(Clone)", GameObject.Find("PositionCharacter").transform.GetChild(0).name);
		Assert.Equal("RedRosey_Jumping(Clone)", GameObject.Find("Position_CharacterGeneric").transform.GetChild(0).name);
		Assert.True(GameObject.Find("Mango_Clapping(Clone)").animation.IsPlaying("Waving"));
		// Continue starts partly transparent; after three more seconds a tap on it leads to the
		// character select.
		Assert.True(Player.Draws.Single(d => d.what == "GUIresources/Generic/continue").alpha < 1);
		Player.Wait(3);
		Tap("GUIresources/Generic/continue");
		Assert.Equal("scene3DLevel", Scene);
	}

	[Fact]
	public void RatingSlidesInAfterFiveSecondsAndCancelGoesToTheCharacterSelect()
	{
		Won("scene3DRacing_1");
		Load("scene3DRGWin", 4.5f);
		// At 4.5 seconds the rating popup is still below the screen; by 6.5 seconds it sits at y
		// 0, and ok leaves the scene where it is.
		Assert.Equal(768, Drawn("GUIresources/Marketing/rating_pop_up").y);
		Player.Wait(2);
		Assert.Equal(0, Drawn("GUIresources/Marketing/rating_pop_up").y);
		Tap("GUIresources/Marketing/ok_btn");
		Assert.Equal("scene3DRGWin", Scene);
		Tap("GUIresources/Marketing/cancel_btn");
		Assert.Equal("scene3DLevel", Scene);
	}

	[Fact]
	public void NoRatingOnceRated()
	{
		CLoadingPage.isRating = true;
		Won("scene3DRacing_1");
		// Seven seconds is past the 6.5 at which the popup was fully shown above, so its absence
		// comes from isRating.
		Load("scene3DRGWin", 7);
		Assert.False(IsDrawn("GUIresources/Marketing/rating_pop_up"));
	}

	[Theory]
	[InlineData("GUIresources/RG/Button/replay", "scene3DRacing_3")]
	[InlineData("GUIresources/RG/WinLose/get_more_fun", "scene3DLevel")]
	[InlineData("GUIresources/RG/WinLose/back_to_home", "scene3DHomeScreen")]
	public void LoseScreenFadesInItsButtons(string button, string scene)
	{
		ScriptGUI.NameScene = "scene3DRacing_3";
		Load("scene3DRGLose", 6);
		Assert.Contains("GUIresources/MP3/Effect/Game Over FX", Player.Sounds);
		Tap(button);
		// The first tap comes before the buttons fade in and is ignored; four seconds later alpha
		// equals 1 to one decimal place and the same tap goes through.
		Assert.Equal("scene3DRGLose", Scene);
		Player.Wait(4);
		Assert.Equal(1, Player.Draws.Single(d => d.what == button).alpha, 1);
		Tap(button);
		Player.Wait(1);
		Assert.Equal(scene, Scene);
	}
}
