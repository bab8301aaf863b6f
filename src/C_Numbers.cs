/*
 * Writes numbers into text meshes: the current score and lives, and on the finish panel the
 * round's score, its time and the best score, which is kept in player prefs so it outlasts the
 * session.
 */
using UnityEngine;



public class C_Numbers : MonoBehaviour {
	
	public TextMesh 	_textScoreCur;
	public TextMesh 	_textLifeCur;
	public TextMesh 	_textScoreFinish;
	public TextMesh 	_textTimeFinish;
	public TextMesh 	_textScoreMax;
	
	private string 		mk_scoreMax = "scoreMax";
	
	void Start () {
		// A score of 0 cannot beat the kept best, so this call only shows the best.
		f_SetScoreMax( 0 );
	}
	
	public void f_DisplayScoreCur( int _score ){	_textScoreCur.text = _score.ToString();	}
	
	public void f_DisplayLifeCur( int _life ){	_textLifeCur.text = _life.ToString();	}
	
	public void f_DisplayScoreFinish( int _score ){	_textScoreFinish.text = _score.ToString();	}
	
	public void f_DisplayTimeFinish( int _seconds ){	_textTimeFinish.text = f_GetTimeFormatted( _seconds );	}
	
	/// <summary>
	/// Stores the score only when it beats the kept best, then shows the best.
	/// </summary>
	public void f_SetScoreMax( int _score ){
		
		if( _score > PlayerPrefs.GetInt( mk_scoreMax ) ){
			PlayerPrefs.SetInt( mk_scoreMax, _score );
		}
		
		_textScoreMax.text = PlayerPrefs.GetInt( mk_scoreMax ).ToString();
		
	}
	
	public static string f_GetTimeFormatted( int _seconds ){
		// Minutes and seconds, two digits each: 125 gives "02:05".
		return string.Format( "{0:00}:{1:00}", _seconds / 60, _seconds % 60 );
	}
	
}
