// Stand-in for Unity's bridge to the Android host activity. The activity here shows nothing and
// charges nothing: each call is printed as `Android host: name(args)`, and no payment is ever made,
// so no purchase answer comes back.
using System;

namespace UnityEngine {
	public class AndroidJavaObject {
		public void Call (string methodName, params object[] args) {
			Console.WriteLine("Android host: " + methodName + "(" + string.Join(", ", args) + ")");
		}

		public T GetStatic<T> (string fieldName) where T : AndroidJavaObject, new() {
			return new T();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) {
		}
	}
}
