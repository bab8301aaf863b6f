/*
 * Gives a pressed button visual feedback. f_ClickButton sets the scale to m_scale, restarts a
 * coroutine that resets the scale to one after 0.089 seconds, and returns the button's type.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;


public class C_ButData : MonoBehaviour {
	
	public Enums.ButType me_butType;
	
	public  float m_scale = 1.0f;
	
	public Enums.ButType f_ClickButton(){
		
		StopCoroutine("Click");
		transform.localScale = new Vector3( m_scale, m_scale, 1);
		StartCoroutine("Click");
		
		return me_butType;
		
	}
	
	IEnumerator Click() {
		
		yield return new WaitForSeconds( 0.089f );
		transform.localScale = Vector3.one;
		
	}
	
}
