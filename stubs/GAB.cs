// Stand-in for the analytics service: its server can't be had, so each hit is recorded and printed.
using System;
using System.Collections.Generic;

public static class GAB {
	public static List<object> s_hits = new List<object>();

	public static void f_Track_Event(GAB_Event _event) { f_Hit(_event); }
	public static void f_Track_Transaction(GAB_Transaction _transaction) { f_Hit(_transaction); }

	static void f_Hit(object _hit) {
		s_hits.Add(_hit);
		Console.WriteLine("GAB " + _hit);
	}
}

public record GAB_Event(GAB_Event.Category category, string action, string label, int value) {
	public enum Category { ResultRound, GoTo, Buy }

	public static class ActionGoTo {
		public const string AssessMyGame = "AssessMyGame", AssessSite = "AssessSite", AssessGoogle = "AssessGoogle";
	}
}

public record GAB_Transaction(string orderId, string sku, string price, string tax, string shipping, string currency);
