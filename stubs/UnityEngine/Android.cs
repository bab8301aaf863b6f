// Stand-in for Unity's Android bridge: there is no device, so each static call is recorded and printed as class.method(args).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		public static List<string> s_calls = new List<string>();
		string m_name;

		public AndroidJavaObject(string className) { m_name = className; }

		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(m_name + "." + fieldName); }

		public void CallStatic(string methodName, params object[] args) {
			string call = m_name + "." + methodName + "(" + string.Join(", ", args) + ")";
			s_calls.Add(call);
			Console.WriteLine(call);
		}

		public void Dispose() { }

		public override string ToString() { return m_name; }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}
