/*
 * Drives the end-of-round panel. Start parks it at y = -2 with its collider off. f_GameFinishShow
 * plays the finish sound and animates position and scale from three curves over about one second,
 * and only then enables the collider so the panel can be clicked. f_GameClearNlo destroys every
 * object tagged "nlo".
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;


public class C_GameFinish : MonoBehaviour {
	
	public GameObject 		_obj_GameFinish;
	public AnimationCurve 	ac_MoveUpX;
	public AnimationCurve 	ac_MoveUpY;
	
	public AnimationCurve 	ac_MoveUpScale;
	
	public C_View 			mc_view;
	
	private Transform 		m_trans;
	private BoxCollider 	m_boxCollider;
	private float 			m_yMin = -2f;
	
	void Start () {
		m_trans  = _obj_GameFinish.transform;
		m_boxCollider = _obj_GameFinish.GetComponent<BoxCollider>();
		
		f_GameFinishHide ();
	}

	public void f_GameFinishHide() {

		m_trans.localPosition = new Vector3(0f, m_yMin, m_trans.localPosition.z);
		m_boxCollider.enabled = false;
	}
	
	public void f_GameClearNlo() {
		
		GameObject[] _objNlos = GameObject.FindGameObjectsWithTag("nlo"); 
		
		for (int i = 0; i < _objNlos.Length ; i++) {
		
			Destroy( _objNlos[i].gameObject );
		}
			
	}
	
	public void f_GameFinishShow() {
		
		mc_view.mc_audio.f_PlayGameFinish();
		
		StartCoroutine ("GameFinishShow");
	}		
	
	IEnumerator GameFinishShow() {
		
		float _step = 0;

		while ( _step <= 1 ) {
			
			_step += Time.deltaTime;
			
			// Y is -2 plus 2.55 times the curve, so a curve value of 1 places the panel at y =
			// 0.55.
			m_trans.localPosition = new Vector3 ( ac_MoveUpX.Evaluate (_step), m_yMin + 2.55f * ac_MoveUpY.Evaluate (_step) , m_trans.localPosition.z );
			m_trans.localScale = Vector3.one * ac_MoveUpScale.Evaluate (_step);
			
			yield return null;
		}
		
		m_boxCollider.enabled = true;
		
	}
}
