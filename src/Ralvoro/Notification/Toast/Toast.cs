/*
 * Shows an Android toast. It gets the current activity from UnityPlayer and calls a Java helper's
 * static "show" with the message and duration.
 */
using UnityEngine;

namespace Ralvoro.Notification.Toast {
	public class Toast  {
			
		public enum DurationShow{
			LENGTH_SHORT,
			LENGTH_LONG
		}
		
		public static void f_ToastShow(string _message){
			// Without a duration, the short one is used.
			f_ToastShow(_message, DurationShow.LENGTH_SHORT);
		}
		
		public static void f_ToastShow(string _message, DurationShow _duration){
			
			AndroidJavaClass _jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = _jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			AndroidJavaClass _action = new AndroidJavaClass("com.ralvoro.notifications.Notifications");
			// The duration is passed as the enum's integer: LENGTH_SHORT is 0 and LENGTH_LONG is
			// 1.
			_action.CallStatic("show", currentActivity, _message, (int)_duration);
			_action.Dispose();
			currentActivity.Dispose();
			_jc.Dispose();
			
		}		
	}
}
