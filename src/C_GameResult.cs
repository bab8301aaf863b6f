/*
 * Per-round state held as a plain object, not a component. C_Moving creates it and clears it at
 * each round start, which records the start time in whole seconds and restores three lives.
 */
using UnityEngine;



public class C_GameResult {


	/// <summary>
	/// -1 matches no prefab index, so the first hit of a round never counts toward a combo.
	/// </summary>
	private int m_idNLOlast = -1;
	private int m_combo;	
	private int m_score;	
	private int m_time;	
	private int m_life = 3;

	public C_GameResult () {
		
		m_time = (int)Time.time;
		
	}
	
	public void f_ClearGameResult(){
		
		m_time = (int)Time.time;
		m_idNLOlast = -1;
		m_combo = 0;		
		m_score = 0;
		m_life = 3;
		
	}
	
	public int s_idNLOlast{
		get{ return m_idNLOlast;}
		set{ m_idNLOlast = value;}
	}
	public int s_combo{
		get{ return m_combo;}
		set{ m_combo = value;}
	}
	public int s_score{
		get{ return m_score;}
		set{ m_score = value;}
	}
	public int s_life{
		get{ return m_life;}
		set{ m_life = value;}
	}
	
	public int s_time{
		get{ return m_time;}
	}
	
	public string f_GetRoundTime(){
		return C_Numbers.f_GetTimeFormatted( (int)Time.time - s_time );
	}
					
}
