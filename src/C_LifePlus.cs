/*
 * Shows the extra-life popup. Awake caches the popup's transform and renderer and hides it.
 * f_ShowLifePlus resets its position and colour, shows it and starts a coroutine. For about one
 * second the coroutine moves, scales and fades the popup with three animation curves, then hides
 * it again.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;


public class C_LifePlus : MonoBehaviour {

	public GameObject 		_obj_LifePlus;
	
	private SpriteRenderer 	m_spRen;
	private Transform 		m_trans;
	
	public AnimationCurve 	ac_moveY;
	public AnimationCurve 	ac_Scale;
	public AnimationCurve 	ac_Opacity;

	void Awake () {
		
		m_trans  = _obj_LifePlus.transform;
		m_spRen  = _obj_LifePlus.GetComponent<SpriteRenderer>();
		_obj_LifePlus.SetActive(false);
		
	}
	
	public void f_ShowLifePlus() {
		
		// Position and colour are reset here because the previous run leaves the sprite moved and
		// faded.
		m_trans.localPosition = new Vector3(0, 0, -0.2f);
		m_spRen.color = new Color(1,1,1,1);
		
		_obj_LifePlus.SetActive(true);
		
		StartCoroutine("ShowLifePlus");
	}
	
	IEnumerator ShowLifePlus() {
		
		Vector3 _vecFrom = new Vector3(-0.112f, 0, m_trans.localPosition.z );
		Vector3 _vecTo 	 = new Vector3(-0.112f, 0.44f, m_trans.localPosition.z );
		float _disPos = _vecFrom.y - _vecTo.y;
		
		Vector3 _vecSC 	 = Vector3.one;
		Vector3 _vecSCTo = new Vector3(3.34f, 3.34f, 1);
		float _disSca = _vecSC.x - _vecSCTo.x;
		
		float _step = 0;
		
		while( _step < 1){
			
			_step += Time.deltaTime;
			
			// Each frame, MoveTowards starts again from the fixed start point and advances by the
			// curve value, because the two distance factors cancel. The curve value therefore sets
			// how far along the 0.44-unit rise the sprite sits. The movement curve is sampled at
			// only 0.34 of the step.
			m_trans.localPosition = Vector3.MoveTowards(_vecFrom, _vecTo, ac_moveY.Evaluate( _step * 0.34f) * _disPos/_disPos);
			m_trans.localScale = Vector3.MoveTowards(_vecSC, _vecSCTo, ac_Scale.Evaluate( _step ) * _disSca/_disSca );
			
			// Alpha comes straight from the opacity curve at the same step, so the curve alone
			// decides the fade.
			m_spRen.color = new Color(1,1,1, ac_Opacity.Evaluate( _step ));
			
			yield return null;
		}
		
		_obj_LifePlus.SetActive(false);		
		
	}	
	
}
