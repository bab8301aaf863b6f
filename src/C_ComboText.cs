/*
 * Floating combo label. It shows "+ n", moves its object straight up at one world unit per second
 * until y reaches 1.08, and then destroys the object.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;


public class C_ComboText : MonoBehaviour {

	public TextMesh 	m_text;
	private Transform 	m_trans;
	
	// Use this for initialization
	void Awake () {
		m_trans =  transform;
	}
	
	public void f_ShowCombo( int _combo ){
		
		m_text.text = "+ " + _combo.ToString();
		StartCoroutine("ShowMoving");
		
	}
	
	IEnumerator ShowMoving() {
		
		Vector3 _vecTo = new Vector3( m_trans.position.x, 1.08f, m_trans.position.z );
		
		// If the object starts at or above 1.08, the loop is skipped and the object is destroyed
		// on the first coroutine step.
		while( m_trans.position.y < 1.08f ){
			
			m_trans.position = Vector3.MoveTowards(m_trans.position, _vecTo, Time.deltaTime);
			
			yield return null;
		}
		
		Destroy(gameObject);
		
	}
	
}
