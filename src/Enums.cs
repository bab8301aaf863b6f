using UnityEngine;



public class Enums {
	
	public enum YesNo { no, yes }
	
	public enum ButType { sound, music, play, stop }
	
	public enum Gun { left, right }
	
	// A new UFO falls in "attack"; after a hit it is "affected".
	public enum NLOstate { attack, affected }
	
}
