/*
 * Turns taps into game actions and raises the level on a timer. Each frame it first checks whether
 * the round has reached its next level threshold. Then, on a fresh left-click, it raycasts from
 * the camera and hands the hit to the first that applies: a button, a UFO through the weapon
 * manager, or the finish panel. Buttons are checked first, so a box that has both components acts
 * as a button.
 */
using UnityEngine;



public class C_View : MonoBehaviour {
	
	public static int 		M_COUNT_ROUNDS;
	
	public C_Audio 			mc_audio;
	public C_Numbers 		mc_number;
	public C_GameFinish 	mc_gameFinish;
	public C_LifePlus 		mc_lifePlus;
	public C_WeaponManager 	mc_weaponManager;
	public C_Moving 		mc_moving;
	
	public GameObject 		_butPlay;
	
	public SpriteRenderer 	_spRenSound;
	public SpriteRenderer 	_spRenMusic;
	
	public Sprite 			_spSoundOn;
	public Sprite 			_spSoundOff;
	public Sprite 			_spMusicOn;
	public Sprite 			_spMusicOff;
	
	void Start () {
		
		ManagerGoogle.f_BannerInit();
		ManagerGoogle.f_InterInit();
		ManagerGoogle.f_ServiceInit();
		ManagerGoogle.f_ServiceStart();
		ManagerGoogle.f_BillingInit();
		
	}
	
	void Update () {
		
		// Each s_stepAdd seconds of a round the level steps up and the UFOs fall faster.
		if( mc_moving.s_isMoving && Time.time - mc_moving.mc_gameRes.s_time >= mc_moving.s_stepCur ){
			
			mc_moving.s_stepCur += mc_moving.s_stepAdd;
			mc_moving.s_speedAdd += 0.0005f;
			mc_moving.f_StepLevelText_Show();
		}
		
		RaycastHit _hit;
		
		// Returns unless this frame has a press that hits a box; the level check above still runs
		// every frame.
		if( !Input.GetMouseButtonDown(0) || !Physics.Raycast( Camera.main.ScreenPointToRay( Input.mousePosition ), out _hit ) ){
			return;
		}
		
		C_ButData _but = _hit.collider.GetComponent<C_ButData>();
		C_NLO _nlo = _hit.collider.GetComponent<C_NLO>();
		
		if( _but != null ){
			
			mc_audio.f_PlayBut();
			
			switch ( _but.f_ClickButton() ) {
			case Enums.ButType.sound:
				f_SetSpriteSound( mc_audio.f_ChangeStateSound() );
				break;
			case Enums.ButType.music:
				f_SetSpriteMusic( mc_audio.f_ChangeStateMusic() );
				break;
			case Enums.ButType.play:
				_butPlay.SetActive( false );
				mc_moving._butStop.SetActive( true );
				// The first level step comes s_stepAdd seconds into the new round, and the speed
				// bonus restarts at 0.
				mc_moving.s_stepCur = mc_moving.s_stepAdd;
				mc_moving.s_speedAdd = 0;
				mc_moving.f_MovingStart();
				break;
			case Enums.ButType.stop:
				mc_moving.f_MovingStop();
				mc_gameFinish.f_GameClearNlo();
				break;
			}
		}
		else if( _nlo != null ){
			mc_weaponManager.f_Fire( _nlo );
		}
		else if( _hit.collider.gameObject == mc_gameFinish._obj_GameFinish ){
			
			// Tapping the panel closes the round: the result is saved before the panel hides and
			// the play button returns.
			mc_moving.f_SaveGameResult();
			mc_gameFinish.f_GameFinishHide();
			mc_moving._butStop.SetActive( false );
			_butPlay.SetActive( true );
			
			// An interstitial at most once each s_interstitialTimeStep seconds.
			if( Time.time - mc_moving.s_interstitialTime >= mc_moving.s_interstitialTimeStep ){
				ManagerGoogle.f_InterShow();
				mc_moving.s_interstitialTime = Time.time;
			}
		}
		
	}
	
	public void f_SetSpriteSound( bool _isOn ){
		_spRenSound.sprite = _isOn ? _spSoundOn : _spSoundOff;
	}
	
	public void f_SetSpriteMusic( bool _isOn ){
		_spRenMusic.sprite = _isOn ? _spMusicOn : _spMusicOff;
	}
	
}
