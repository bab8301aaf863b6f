/*
 * Runs a round. f_MovingStart resets the C_GameResult and the score and life display, then starts
 * a coroutine that spawns a random enemy prefab every 0.55 to 0.89 seconds while s_isMoving is
 * true. Spawned C_NLO objects call f_Affected when hit, which updates combo, score and random
 * bonuses. They call f_DelLife when they get past, which ends the round through f_MovingStop when
 * lives reach zero. f_SaveGameResult clears the remaining enemies, sends the result to tracking
 * and updates the best score.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

using System.Linq;

public class C_Moving : MonoBehaviour {
	
	public List<GameObject>	ml_NLO = new List<GameObject>();
	
	public GameObject 		_nloOR;
	
	public GameObject 		_objField;
	public GameObject 		_comboText;	
	public GameObject 		_butStop;
	
	public C_View			mc_view;
	public C_Numbers		mc_number;
	public C_StepLevelText	mc_StepLevelText;
	
	private C_Moving 		mc_Moving;
		
	private float 			m_x;	
	private bool 			m_isMoving;	
	
	[HideInInspector]
	public C_GameResult 	mc_gameRes;
	
	private float			m_stepAdd = 18;
	private float 			m_speedAdd;
	private float 			m_stepCur;
	private int 			m_stepLevel = 1;
	
	private float 			m_interstitialTime;
	private float 			m_interstitialTimeStep = 89;
	private float 			m_interstitialTimeStepCur;
	
	public bool s_isMoving{
		get{ return m_isMoving;}
		set{ m_isMoving = value;}
	}
	
	public float s_speedAdd{
		get{ return m_speedAdd;}
		set{ m_speedAdd = value;}
	}
	
	public float s_stepAdd{
		get{ return m_stepAdd;}
		set{ m_stepAdd = value;}
	}
	
	public float s_stepCur{
		get{ return m_stepCur;}
		set{ m_stepCur = value;}
	}
	
	public int s_stepLevel{
		get{ return m_stepLevel;}
		set{ m_stepLevel = value;}
	}
	
	public float s_interstitialTime{
		get{ return m_interstitialTime;}
		set{ m_interstitialTime = value;}
	}
	
	public float s_interstitialTimeStepCur{
		get{ return m_interstitialTimeStepCur;}
		set{ m_interstitialTimeStepCur = value;}
	}
	
	public float s_interstitialTimeStep{
		get{ return m_interstitialTimeStep;}
	}
		
	void Start () {
		
		mc_gameRes = new C_GameResult();
		mc_Moving = this;
		_butStop.SetActive( false );

		// This is the left screen edge in world units, scaled to 90%. Spawns pick x between this
		// value and its negation.
		m_x = Camera.main.ScreenToWorldPoint(Vector3.zero).x * 0.9f ;
		
	}
	
	public void f_MovingStart(){
		StopCoroutine("Moving");
		
		C_View.M_COUNT_ROUNDS++;
		
		s_stepLevel = 1;
		
		mc_gameRes.f_ClearGameResult();
		
		mc_number.f_DisplayScoreCur( 0 );
		mc_number.f_DisplayLifeCur( mc_gameRes.s_life );	
		
		StartCoroutine("Moving");
		
	}
	
	public void f_StepLevelText_Show(){
		// Pre-increment: the first call after a round start shows level 2.
		mc_StepLevelText.f_ShowText(++m_stepLevel);
	}
	
	public void f_MovingStop(){
		
		StopCoroutine("Moving");
		
		// This check ensures the finish screen appears once per round, even if f_MovingStop is
		// called again.
		if(s_isMoving){
			
			mc_view.mc_number.f_DisplayScoreFinish(mc_gameRes.s_score);
			mc_view.mc_number.f_DisplayTimeFinish( (int)Time.time - mc_gameRes.s_time);
			mc_view.mc_gameFinish.f_GameFinishShow();
			s_isMoving = false;
		}
		
	}	
	
	public void f_SaveGameResult(){
		
		GameObject[] _objNlos = GameObject.FindGameObjectsWithTag("nlo"); 
		
		for (int i = 0; i < _objNlos.Length ; i++) {
		
			Destroy( _objNlos[i].gameObject );
		}
		
		GAB.f_Track_Event ( new GAB_Event( GAB_Event.Category.ResultRound,  "RoundScore - " + mc_gameRes.s_score.ToString(),  "RoundTime - " + mc_gameRes.f_GetRoundTime() ,0));
		
		mc_number.f_SetScoreMax(mc_gameRes.s_score);
		
	}
	
	#region NLO
	
	IEnumerator Moving() {
		
		s_isMoving = true;
		int _idNLO = 0;
		
		while(s_isMoving){
		
			yield return new WaitForSeconds( Random.Range(0.55f,0.89f) );
			
			_idNLO = Random.Range(0, ml_NLO.Count);
			GameObject _obj = Instantiate(ml_NLO[_idNLO], new Vector3( Random.Range( m_x, -m_x ),1.2f,-2f), Quaternion.identity) as GameObject;
			_obj.transform.parent = _objField.transform;
			_obj.GetComponent<C_NLO>().f_SetData( mc_Moving , _idNLO );
			
		}
		
	}
	#endregion
	
	public void f_Affected( Vector3 _vecStart, int _idNLO){
				
		// Example: hits on prefabs 2, 2, 2, 5 give combo 1, 2, 3, 1 and score 1, 3, 6, 7. The
		// label and sound appear only from the second matching hit on.
		if ( mc_gameRes.s_idNLOlast == _idNLO ){
			mc_gameRes.s_combo++;
			ShowCombo(_vecStart);
			mc_view.mc_audio.f_PlayCombo();
		}
		else{
			mc_gameRes.s_idNLOlast = _idNLO;
			mc_gameRes.s_combo = 1;
		}
		
		mc_gameRes.s_score = mc_gameRes.s_score + mc_gameRes.s_combo;		
		mc_number.f_DisplayScoreCur( mc_gameRes.s_score );		
		
		// Random.Range with ints excludes the upper bound. A bonus life therefore comes with a 2
		// in 189 chance per hit, and each gun action below with a 3 in 89 chance.
		if( Random.Range(0,189) <2 ){
			
			mc_view.mc_lifePlus.f_ShowLifePlus();
			mc_number.f_DisplayLifeCur( ++mc_gameRes.s_life );			
			mc_view.mc_audio.f_PlayLifePlus();
			
		}
		
		if( Random.Range(0,89) <3 ){
			
			mc_view.mc_weaponManager.mc_weaponLeft.f_SetDuloAction();			
			
		}
		
		if( Random.Range(0,89) <3 ){
			
			mc_view.mc_weaponManager.mc_weaponRight.f_SetDuloAction();			
			
		}		
				
	}
	
	public void ShowCombo( Vector3 _vecStart){
		
		GameObject _obj = Instantiate(_comboText, _vecStart, Quaternion.identity) as GameObject;
		_obj.GetComponent<C_ComboText>().f_ShowCombo( mc_gameRes.s_combo );
	}
	
	public void f_DelLife( ){
		
		mc_gameRes.s_life--;

		if ( mc_gameRes.s_life > -1 && s_isMoving ){
			
			mc_view.mc_audio.f_PlayLifeMinus();
			mc_number.f_DisplayLifeCur( mc_gameRes.s_life );
		}

		// Only the exact step to zero ends the round. After that, s_isMoving is false, so further
		// losses change neither the sound nor the display.
		if(mc_gameRes.s_life == 0){			
			f_MovingStop();
		}
		
			
	}
}
