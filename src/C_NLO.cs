/*
 * One falling enemy. f_SetData puts it in the attack state with a random speed, and each physics
 * step moves it down. If it passes y = -1.05, it costs a life and is destroyed. Once f_AtGunPoint
 * hands it a shot, the shot homes in. On contact it plays the hit sound for that gun, switches to
 * the affected state, which drifts up with a wobble, and reports the hit to C_Moving.
 */
using UnityEngine;



public class C_NLO : MonoBehaviour {
	
	public SpriteRenderer m_spRen;
	public Sprite m_spAffected;
	
	public BoxCollider _boxCollider;
	
	private C_Moving mc_moving;
	private C_Fire mc_fire;
		
	private Transform m_trans;
	
	private int m_idNLO;
	private float m_speed;
	private Enums.NLOstate me_NLOstate;
	
	private bool m_atGunPoint;

	void FixedUpdate () {
		
		if(me_NLOstate == Enums.NLOstate.attack) {
			
			// Speed is per physics step. At 0.004 with no s_speedAdd, the 2.25 units from spawn
			// height 1.2 to -1.05 take about 563 steps.
			m_trans.position = m_trans.position +  new Vector3( 0, -1, 0) * ( m_speed +  mc_moving.s_speedAdd) ;
			
			if ( m_trans.position.y < -1.05f){	
				mc_moving.f_DelLife();
				Destroy( gameObject );
			}
			
		}
		else if(me_NLOstate == Enums.NLOstate.affected) {
			
			// Subtracting (s_angle, -1) moves the enemy up and against the angle's sign, 1.34
			// times its fall speed. At speed 0.004, y rises 0.00536 per step.
			m_trans.position = m_trans.position - new Vector3( mc_fire.s_angle, -1, 0) * (1.34f * (m_speed +  mc_moving.s_speedAdd) );
			m_trans.localRotation = Quaternion.Euler(0f, 0f, 13 * Mathf.Sin( Time.time* 8 ) );
			
			if(m_trans.position.y > 1.13f) {
				Destroy( this.gameObject );
			}
			
		}
		
		if( m_atGunPoint) {
			
			if( Vector3.Distance( mc_fire.s_trans.position, m_trans.position) > 0.13f) {
				
				mc_fire.s_trans.position = Vector3.MoveTowards( mc_fire.s_trans.position, m_trans.position , Time.deltaTime * 5.5f);
				
			}
			else{
				switch (mc_fire.f_Effect()) {
					case Enums.Gun.left:
						mc_moving.mc_view.mc_audio.f_PlayBaxLeft();
						break;
					default:
						mc_moving.mc_view.mc_audio.f_PlayBaxRight();
						break;
				}
				
				f_Bax();
				// Clearing the flag next makes the hit count once. f_AtGunPoint already disabled
				// the collider.
				mc_moving.f_Affected( mc_fire.s_trans.position - Vector3.forward, m_idNLO);
				m_atGunPoint = false;
			}
			
		}
		
	}
	
	public C_NLO f_SetData(C_Moving _mc_Moving, int _idNLO) {
		
		m_idNLO = _idNLO;
		
		mc_moving = _mc_Moving;
		
		m_atGunPoint = false;
		me_NLOstate = Enums.NLOstate.attack;
		
		m_trans = transform;
		
		m_speed = Random.Range(0.003f, 0.005f);
		
	return this; }
	
	public Vector3 f_GetPosCur(){	return m_trans.position;}
	
	public void f_AtGunPoint( C_Fire _fire){		
		mc_fire = _fire;
		_boxCollider.enabled = false;		
		m_atGunPoint = true;	
	}
	
	private void f_Bax() {
		
		m_trans.localPosition = new Vector3(m_trans.localPosition.x, m_trans.localPosition.y, m_trans.localPosition.z+1);		
		m_spRen.sprite = m_spAffected;
		m_spRen.color = new Color(1,1,1,0.55f);
		
		me_NLOstate = Enums.NLOstate.affected;
		
	}
		
}
