/*
 * Shows "Level N" and clears it m_timeShow seconds later; stopping the pending coroutine first
 * gives each new label its full time.
 */
using UnityEngine;

using System.Collections;


public class C_StepLevelText : MonoBehaviour {
	
	public TextMesh 	m_text;
	
	public float 		m_timeShow = 1.5f;
	
	public void f_ShowText( int _level ){
		
		StopCoroutine("ShowText");
		m_text.text = "Level " + _level.ToString();
		StartCoroutine("ShowText");
		
	}
	
	IEnumerator ShowText() {
		
		yield return new WaitForSeconds( m_timeShow );
		m_text.text = "";
		
	}
	
}
