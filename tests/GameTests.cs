/*
 * xUnit tests that drive the example game scene through a host harness. Each test builds a fresh
 * scene with its own PlayerPrefs file and a fixed random seed, then advances time with
 * Host.f_Frame or Host.f_Run. Input comes as taps on named buttons or at world positions. The
 * asserts read components, PlayerPrefs, and the static records kept by Banner, Inter, Billing,
 * GAB, AndroidJavaObject and Application. Those records outlive each test, so parallel runs are
 * disabled, and tests compare against a baseline or only the latest entries.
 */
using System.IO;
using System.Linq;
using Ralvoro.Admob.Banner;
using Ralvoro.Admob.Inter;
using Ralvoro.Google.Billing;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	// The example's scene after its first frame, with its own PlayerPrefs file.
	static C_View f_Start(string _prefs = "") {
		// The path must be set before Scene.f_Build, so the scene reads and writes this test's
		// file rather than one left by another test.
		Host.s_prefsPath = Path.GetTempFileName();
		File.WriteAllText(Host.s_prefsPath, _prefs);
		// A fixed seed makes UFO spawns repeatable, which the timed tests below rely on.
		UnityEngine.Random.InitState(7);
		C_View _view = Scene.f_Build();
		// One step lets the scene's startup run, so music is already playing when the first
		// asserts read it.
		Host.f_Frame(Host.M_STEP);
		return _view;
	}

	static C_View f_Play() {
		C_View _view = f_Start();
		Scene.f_Tap("play");
		return _view;
	}

	/// <summary>
	/// UFOs are found by their "nlo" tag, so a cleared field yields an empty array.
	/// </summary>
	static GameObject[] f_Ufos() { return GameObject.FindGameObjectsWithTag("nlo"); }

	[Fact]
	public void SwitchesAreStoredAndApplied() {
		C_Audio _audio = f_Start().mc_audio;
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(_audio.au_music.isPlaying);
		// f_ChangeStateSound returns the new state, false here, and stores 0.
		Assert.False(_audio.f_ChangeStateSound());
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		// With sound off, effects such as the extra-life cue stay silent.
		_audio.f_PlayLifePlus();
		Assert.False(_audio.au_lifePlus.isPlaying);
		Assert.False(_audio.f_ChangeStateMusic());
		Assert.False(_audio.au_music.isPlaying);
		Assert.True(_audio.f_ChangeStateMusic());
		Assert.True(_audio.au_music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));

		// Stored values of 5 are neither 0 nor 1, and the test expects both switches to act as
		// off.
		_audio = f_Start("sound=5\nmusic=5").mc_audio;
		_audio.f_PlayBut();
		Assert.False(_audio.au_but.isPlaying);
		Assert.False(_audio.au_music.isPlaying);
	}

	[Fact]
	public void SameKindHitsBuildACombo() {
		C_Moving _moving = f_Play().mc_moving;
		// Three hits of kind 2 total 6 points. A hit of a different kind then adds just 1, giving
		// 7.
		foreach (int _id in new[] { 2, 2, 2 }) _moving.f_Affected(Vector3.zero, _id);
		Assert.Equal(6, _moving.mc_gameRes.s_score);
		_moving.f_Affected(Vector3.zero, 1);
		Assert.Equal(7, _moving.mc_gameRes.s_score);
		Assert.Equal("7", _moving.mc_number._textScoreCur.text);
	}

	[Fact]
	public void RoundStopsAtExactlyZeroLivesAndShowsFinishOnce() {
		C_View _view = f_Play();
		// A round starts with 3 lives, so three calls reach zero and stop movement.
		for (int i = 0; i < 3; i++) _view.mc_moving.f_DelLife();
		Assert.False(_view.mc_moving.s_isMoving);
		// 1.5 s lets the finish panel slide up to y 0.55.
		Host.f_Run(1.5f);
		Transform _panel = _view.mc_gameFinish._obj_GameFinish.transform;
		Assert.Equal(0.55f, _panel.localPosition.y, 3);
		_view.mc_gameFinish.f_GameFinishHide();
		// A further loss at zero lives must not raise the panel again or push the label below "0".
		_view.mc_moving.f_DelLife();
		Host.f_Run(1.5f);
		Assert.Equal(-2f, _panel.localPosition.y);
		Assert.Equal("0", _view.mc_number._textLifeCur.text);
	}

	[Fact]
	public void NumbersFormatTimeAndKeepOnlyABeatenBest() {
		// 125 s is 2 min 5 s, padded to two digits each.
		Assert.Equal("02:05", C_Numbers.f_GetTimeFormatted(125));
		C_Numbers _number = f_Start().mc_number;
		_number.f_SetScoreMax(7);
		// 3 does not beat the stored 7, so both the pref and the label keep 7.
		_number.f_SetScoreMax(3);
		Assert.Equal(7, PlayerPrefs.GetInt("scoreMax"));
		Assert.Equal("7", _number._textScoreMax.text);
	}

	[Fact]
	public void AdsReachTheStandIns() {
		ManagerGoogle.f_BannerInit();
		ManagerGoogle.f_BannerPosition(BannerPosition.PositionType.BottomLeft, 1, 2);
		ManagerGoogle.f_BannerHide();
		Assert.Equal(BannerPosition.PositionType.BottomLeft, Banner.s_position);
		Assert.False(Banner.s_isShown);

		ManagerGoogle.f_InterInit();
		// The shown count is static across tests, so only the change from this baseline is
		// checked.
		int _shown = Inter.s_shown;
		Application.s_isQuit = false;
		// Argument 0 quits without showing an interstitial, while 1 shows one.
		ManagerGoogle.f_InterQuit(0);
		Assert.True(Application.s_isQuit);
		Assert.Equal(_shown, Inter.s_shown);
		ManagerGoogle.f_InterQuit(1);
		Assert.Equal(_shown + 1, Inter.s_shown);
	}

	[Fact]
	public void RatingTracksItsEventAndOpensItsLink() {
		ManagerGoogle.f_AssessMyGames();
		Assert.Equal("market://search?q=pub:TalvoNor", Application.s_url);
		Application.s_url = null;
		// The site entry opens no URL but still records its event, as the last three hits confirm.
		ManagerGoogle.f_AssessSite();
		Assert.Null(Application.s_url);
		ManagerGoogle.f_AssessGoogle();
		Assert.Equal("market://details?id=com.TalvoNor.ForBoys", Application.s_url);
		Assert.Equal(new[] { "AssessMyGame", "AssessSite", "AssessGoogle" }, GAB.s_hits.TakeLast(3).Select(h => ((GAB_Event)h).action));
	}

	[Fact]
	public void ToastAndServiceReachTheAndroidBridge() {
		// LENGTH_LONG reaches the Java call as 1.
		ManagerGoogle.f_ToastShow("hi", Ralvoro.Notification.Toast.Toast.DurationShow.LENGTH_LONG);
		ManagerGoogle.f_ServiceStart();
		Assert.Equal(new[] {
			"com.ralvoro.notifications.Notifications.show(com.unity3d.player.UnityPlayer.currentActivity, hi, 1)",
			"com.ralvoro.service.StartService.startServ(com.unity3d.player.UnityPlayer.currentActivity)" },
			AndroidJavaObject.s_calls.TakeLast(2));
	}

	[Fact]
	public void BillingBuysAndConsumesOnlyWhenAllowed() {
		BillingListener _listener = BillingSingletone<BillingListener>.instance;
		Billing.s_isInited = false;
		// Before billing is initialised, a purchase request never reaches the listener.
		ManagerGoogle.f_BillingPurchase("admob");
		Assert.DoesNotContain("admob", _listener.m_asked);

		ManagerGoogle.f_BillingInit();
		ManagerGoogle.f_BillingPurchase("admob");
		Assert.False(_listener.s_inventory.IsProductPurchased("admob"));
		// The inventory is filled directly, because f_BillingPurchase alone does not mark a
		// product bought.
		_listener.s_inventory.m_skus.Add("admob");
		// Consuming a different SKU leaves "admob" owned.
		ManagerGoogle.f_BillingConsume("other");
		Assert.True(_listener.s_inventory.IsProductPurchased("admob"));
		ManagerGoogle.f_BillingConsume("admob");
		Assert.False(_listener.s_inventory.IsProductPurchased("admob"));

		// A completed purchase records a Buy event, then a transaction with fixed price figures.
		ManagerGoogle.f_OnPurchase(new GooglePurchaseTemplate { m_SKU = "admob", m_orderId = "o1" });
		Assert.Equal(new object[] {
			new GAB_Event(GAB_Event.Category.Buy, "admob", "o1", 0),
			new GAB_Transaction("o1", "admob", "1.0d", "0.1d", "0.0d", "USD") }, GAB.s_hits.TakeLast(2));
	}

	[Fact]
	public void SoundAndMusicButtonsFlipSwitchSpriteAndStore() {
		C_View _view = f_Start();
		Scene.f_Tap("sound");
		Scene.f_Tap("music");
		Assert.Equal("soundOff", _view._spRenSound.sprite.name);
		Assert.Equal("musicOff", _view._spRenMusic.sprite.name);
		Assert.Equal(0, PlayerPrefs.GetInt("sound") + PlayerPrefs.GetInt("music"));
		Assert.False(_view.mc_audio.au_music.isPlaying);
	}

	[Fact]
	public void PlayStartsARoundOfFallingUfos() {
		C_View _view = f_Play();
		Assert.Equal("score 0  lives 3", Scene.f_Screen(_view).Split('\n')[0]);
		Assert.False(_view._butPlay.activeSelf);
		// After 3 s at least one UFO exists, and it keeps falling.
		Host.f_Run(3);
		GameObject _ufo = f_Ufos().First();
		float _y = _ufo.transform.position.y;
		Host.f_Run(0.5f);
		Assert.True(_ufo.transform.position.y < _y);
	}

	[Fact]
	public void TappedUfoIsShotByTheGunOnItsSideAndScores() {
		C_View _view = f_Play();
		Host.f_Run(2);
		GameObject[] _ufos = f_Ufos();
		// One UFO is placed left and one right of centre, so each gun gets a target.
		_ufos[0].transform.position = new Vector3(-0.3f, 0.5f, -2);
		_ufos[1].transform.position = new Vector3(0.3f, 0.5f, -2);
		Host.f_Tap(_ufos[0].transform.position);
		Host.f_Tap(_ufos[1].transform.position);
		Assert.True(_view.mc_weaponManager.mc_weaponLeft._dulo.localRotation.eulerAngles.z < 0);
		Assert.True(_view.mc_weaponManager.mc_weaponRight._dulo.localRotation.eulerAngles.z > 0);
		Assert.True(_view.mc_audio.au_fireLeft.isPlaying && _view.mc_audio.au_fireRight.isPlaying);
		Host.f_Run(1);
		Assert.True(_view.mc_moving.mc_gameRes.s_score >= 1);
		// The shot UFO has been pushed up and to the right of where it was hit.
		Assert.True(_ufos[0].transform.position.x > -0.3f && _ufos[0].transform.position.y > 0.5f);
	}

	[Fact]
	public void FallenUfosCostLivesAndTheFinishPanelRisesAtZero() {
		C_View _view = f_Play();
		// 12 s lets unshot UFOs fall past the bottom, and 10 s more uses up the remaining lives.
		Host.f_Run(12);
		Assert.True(_view.mc_moving.mc_gameRes.s_life < 3);
		Host.f_Run(10);
		Assert.False(_view.mc_moving.s_isMoving);
		Assert.Contains("finish panel: score 0", Scene.f_Screen(_view));
	}

	[Fact]
	public void StopEndsTheRoundAndClearsTheField() {
		C_View _view = f_Play();
		Host.f_Run(3);
		Scene.f_Tap("stop");
		// One frame after Stop lets the field clear.
		Host.f_Frame(Host.M_STEP);
		Assert.False(_view.mc_moving.s_isMoving);
		Assert.Empty(f_Ufos());
	}

	[Fact]
	public void TappingTheFinishPanelKeepsTheBestAndTracksTheRound() {
		C_View _view = f_Play();
		Host.f_Run(3);
		// A kind-0 hit scores 1, which becomes the stored best when the finish panel is tapped.
		_view.mc_moving.f_Affected(Vector3.zero, 0);
		_view.mc_moving.f_MovingStop();
		Host.f_Run(1.5f);
		// Back-dating the timer by one step makes an interstitial due on the finish tap.
		_view.mc_moving.s_interstitialTime = Time.time - _view.mc_moving.s_interstitialTimeStep;
		int _shown = Inter.s_shown;
		Scene.f_Tap("finish");
		Host.f_Frame(Host.M_STEP);
		Assert.Equal(1, PlayerPrefs.GetInt("scoreMax"));
		Assert.Equal(GAB_Event.Category.ResultRound, ((GAB_Event)GAB.s_hits.Last()).category);
		Assert.Empty(f_Ufos());
		Assert.True(_view._butPlay.activeSelf);
		Assert.Equal(_shown + 1, Inter.s_shown);
	}

	[Fact]
	public void LevelStepsUpAfter18Seconds() {
		C_View _view = f_Play();
		// 100 lives keep the round alive past the 18 s level threshold.
		_view.mc_moving.mc_gameRes.s_life = 100;
		Host.f_Run(18.1f);
		Assert.Contains("Level 2", Scene.f_Screen(_view));
		Assert.Equal(0.0005f, _view.mc_moving.s_speedAdd);
		Assert.Equal(36, _view.mc_moving.s_stepCur);
	}

	[Fact]
	public void LaunchInitialisesAdsServiceAndBilling() {
		// Reset flags so that only this launch can set them again.
		Billing.s_isInited = Inter.s_isLoaded = false;
		Banner.s_id = null;
		AndroidJavaObject.s_calls.Clear();
		f_Start();
		Assert.NotNull(Banner.s_id);
		Assert.True(Inter.s_isLoaded && Billing.s_isInited);
		// A launch makes two StartService calls on the Android bridge.
		Assert.Equal(2, AndroidJavaObject.s_calls.Count(c => c.Contains("com.ralvoro.service.StartService")));
	}
}
