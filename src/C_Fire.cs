/*
 * Holds one shot's drift angle and its gun side. f_SetAngle stores both and returns the shot for
 * chaining. f_Effect swaps the fire visual for the hit effect, destroys the object after 1.3
 * seconds and reports which gun fired.
 */
using UnityEngine;



public class C_Fire : MonoBehaviour {
		
	public GameObject 	_objFire;
	public GameObject 	_objEffect;
	
	private Transform 	m_trans;	
	private Enums.Gun 	m_gun;
	private float 		m_angle;
	
	public float s_angle{
		get{ return m_angle;}
		set{ m_angle = value;}
	}
	public Transform s_trans{
		get{ return m_trans;}
		set{ m_trans = value;}
	}
	
	void Awake ()	{ m_trans =  transform;	}
	
	public C_Fire f_SetAngle(float _angle, Enums.Gun _gun){
		
		m_gun = _gun;
		// The angle is divided by 40 and scaled by a random factor. For example, an angle of 20
		// with a factor of 0.5 gives 20 / 40 * 0.5 = 0.25, which C_NLO uses as sideways drift.
		s_angle = _angle / 40 * Random.Range( 0.21f, 1.01f)  ;
		
		return this;
	}
	
	public  Enums.Gun f_Effect(){
		
		_objFire.SetActive(false);
		_objEffect.SetActive( true );
		Destroy( gameObject , 1.3f);
		
		return m_gun;
	}
}
