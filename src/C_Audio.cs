/*
 * Turns sound and music on and off and plays the game's sounds. Start reads both flags from
 * PlayerPrefs, treating a missing key as yes, shows them on the view's toggle sprites and starts
 * or stops the music. Each effect method plays its AudioSource only while the sound flag is on.
 * The two toggle methods write the opposite value to PlayerPrefs before flipping the flag in
 * memory, so the stored value and the live value stay in step.
 */
using UnityEngine;

using System.Collections.Generic;

using System.Linq;

public class C_Audio : MonoBehaviour {
	
	public AudioSource au_music;
	
	public AudioSource au_fireLeft;
	public AudioSource au_fireRight;
	
	public AudioSource au_baxLeft;
	public AudioSource au_baxRight;
	
	public AudioSource au_but;
	
	public AudioSource au_lifePlus;
	public AudioSource au_lifeMinus;
	
	public AudioSource au_gameFinish;
	
	public AudioSource au_combo;
	
	public List<AudioClip>  ml_clipBax;		
	
	public C_View 		mc_view;
	
	/// <summary>
	/// These flags mirror the stored values. They start true, and only Start sets them false, when
	/// the stored value is not yes.
	/// </summary>
	private bool m_isSound = true;
	private bool m_isMusic = true;
		
	private string	mk_sound = "sound";
	private string 	mk_music = "music";
	
	//============================================================================
	
	void Start () {
		
		if( !PlayerPrefs.HasKey( mk_sound) ){
			PlayerPrefs.SetInt(mk_sound, (int)Enums.YesNo.yes);
		}
		
		if( !PlayerPrefs.HasKey( mk_music) ){
			PlayerPrefs.SetInt(mk_music, (int)Enums.YesNo.yes);
		}
		
		// Any stored value other than yes turns the flag off, not only the value no.
		if( PlayerPrefs.GetInt( mk_sound) != (int)Enums.YesNo.yes){
			m_isSound = false;
		}
		
		if( PlayerPrefs.GetInt( mk_music) != (int)Enums.YesNo.yes){
			m_isMusic = false;
		}
		
		mc_view.f_SetSpriteSound( m_isSound );
		mc_view.f_SetSpriteMusic( m_isMusic );
		
		f_PlayMusic();
		
	}
	
	public bool f_ChangeStateSound(){
		
		if( m_isSound ){
			PlayerPrefs.SetInt(mk_sound, (int)Enums.YesNo.no);
		}
		else{
			PlayerPrefs.SetInt(mk_sound, (int)Enums.YesNo.yes);
		}
		
		m_isSound = !m_isSound;
		
		return m_isSound;
		
	}
	
	/// <summary>
	/// Unlike the sound toggle, this calls f_PlayMusic at once, so the music starts or stops with
	/// the new state.
	/// </summary>
	public bool f_ChangeStateMusic(){
		
		if( m_isMusic ){
			PlayerPrefs.SetInt(mk_music, (int)Enums.YesNo.no);
		}
		else{
			PlayerPrefs.SetInt(mk_music, (int)Enums.YesNo.yes);
		}

		m_isMusic = !m_isMusic;
		
		f_PlayMusic();
		
		return m_isMusic;
		
	}
	
	public void f_PlayBut(){
		if(m_isSound){
			au_but.Play();
		}
	}
	
	public void f_PlayCombo(){
		if(m_isSound){
			au_combo.Play();
		}
	}
	
	public void f_PlayGameFinish(){
		if(m_isSound){
			au_gameFinish.Play();
		}
	}
	
	public void f_PlayLifePlus(){
		if(m_isSound){
			au_lifePlus.Play();
		}
	}
	
	public void f_PlayLifeMinus(){
		if(m_isSound){
			au_lifeMinus.Play();
		}
	}
	
	public void f_PlayFireLeft(){
		if(m_isSound){
			au_fireLeft.Play();
		}
	}
	
	public void f_PlayFireRight(){
		if(m_isSound){
			au_fireRight.Play();
		}
	}
	
	public void f_PlayBaxLeft(){
		
		if(m_isSound){
			// Random.Range with ints excludes the upper bound, so the index runs from 0 to Count -
			// 1. The list must hold at least one clip.
			au_baxLeft.clip = ml_clipBax[ UnityEngine.Random.Range( 0, ml_clipBax.Count)];
			au_baxLeft.Play();
		}
	}
	
	public void f_PlayBaxRight(){
		
		if(m_isSound){
			au_baxRight.clip = ml_clipBax[ UnityEngine.Random.Range( 0, ml_clipBax.Count)];
			au_baxRight.Play();
		}
	}
	
	public void f_PlayMusic(){
		if( m_isMusic ){
			au_music.Play();
		}
		else{
			au_music.Stop();
		}
	}
	
}
