/*
 * Calls static methods of a Java helper class from Unity. Each method gets the current activity
 * from UnityPlayer and passes it either to registrationServ with a game id or to startServ.
 * ManagerGoogle exposes these methods as f_ServiceInit and f_ServiceStart.
 */
using UnityEngine;

namespace Ralvoro.Service {
	public class Service  {
			
		public static void f_ServiceInit( string _ServiceGameID){
			
			AndroidJavaClass _jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = _jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			AndroidJavaClass _action = new AndroidJavaClass("com.ralvoro.service.StartService");
			_action.CallStatic("registrationServ", currentActivity, _ServiceGameID);
			
		}
		
		public static void f_ServiceStart(){
			
			AndroidJavaClass _jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = _jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			AndroidJavaClass _action = new AndroidJavaClass("com.ralvoro.service.StartService");
			// Unlike registration, starting passes no id, only the activity.
			_action.CallStatic("startServ", currentActivity);
			
		}
		
				
	}
}
