using UnityEngine;

using System.Collections;


public class C_Weapon : MonoBehaviour {
	
	public Enums.Gun 	me_gun;
	
	public Transform 	_dulo;
	public GameObject 	_objFire;
	
	public C_Audio 		mc_audio;
	
	public float 		m_scale = 1.2f;
	
	public void f_Fire( C_NLO _nlo ){
		
		// The barrel's z angle in degrees: negative when it points right of straight up.
		Vector3 _vec = _nlo.f_GetPosCur() - _dulo.position;
		float _angle = -Mathf.Atan2( _vec.x, _vec.y ) * Mathf.Rad2Deg;
		_dulo.localRotation = Quaternion.Euler( 0f, 0f, _angle );
		
		GameObject _obj = Instantiate( _objFire, _dulo.position, _dulo.localRotation ) as GameObject;
		_nlo.f_AtGunPoint( _obj.GetComponent<C_Fire>().f_SetAngle( _angle, me_gun ) );
		
		if( me_gun == Enums.Gun.left ){
			mc_audio.f_PlayFireLeft();
		}
		else{
			mc_audio.f_PlayFireRight();
		}
		
	}
	
	/// <summary>
	/// A brief scale pulse of the barrel, the way C_ButData's press effect works.
	/// </summary>
	public void f_SetDuloAction(){
		
		StopCoroutine("DuloAction");
		_dulo.localScale = new Vector3( m_scale, m_scale, 1);
		StartCoroutine("DuloAction");
		
	}
	
	IEnumerator DuloAction() {
		
		yield return new WaitForSeconds( 0.089f );
		_dulo.localScale = Vector3.one;
		
	}
	
}
