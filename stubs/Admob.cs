// Stand-in for the ad service's banner and interstitial: keeps and prints their state, shows no ad.
using System;

namespace Ralvoro.Admob.Banner {
	public class BannerPosition {
		public enum PositionType { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }
	}

	public static class Banner {
		public static string s_id;
		public static bool s_isShown;
		public static BannerPosition.PositionType s_position;
		public static float s_offsetX, s_offsetY;

		public static void f_Init(string _id, int _position, float _offsetX, float _offsetY) {
			s_id = _id;
			s_isShown = true;
			f_Position(_position, _offsetX, _offsetY);
		}

		public static void f_Position(int _position, float _offsetX, float _offsetY) {
			s_position = (BannerPosition.PositionType)_position;
			s_offsetX = _offsetX;
			s_offsetY = _offsetY;
			f_Refresh();
		}

		public static void f_Show() { s_isShown = true; f_Refresh(); }
		public static void f_Hide() { s_isShown = false; f_Refresh(); }
		public static void f_Refresh() { Console.WriteLine("Banner " + s_id + " shown " + s_isShown + " at " + s_position + " " + s_offsetX + "," + s_offsetY); }
	}
}

namespace Ralvoro.Admob.Inter {
	public static class Inter {
		public static string s_id;
		public static bool s_isLoaded;
		public static int s_shown;

		public static void f_Init(string _id) { s_id = _id; f_Load(); }
		public static void f_Load() { s_isLoaded = true; Console.WriteLine("Inter " + s_id + " loaded"); }

		// Shows only a loaded interstitial.
		public static void f_Show() {
			if (s_isLoaded) s_shown++;
			Console.WriteLine("Inter " + s_id + " shown " + s_shown);
		}

		public static void f_LoadAndShow() { f_Load(); f_Show(); }
		public static void f_InterQuit() { f_Show(); UnityEngine.Application.Quit(); }
	}
}
