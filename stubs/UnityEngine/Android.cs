// Stand-in for Unity's Java bridge: there is no Android device here, so each object keeps its class name,
// its constructor arguments and the calls made on it, in order, for the host and tests to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		static Dictionary<string, object> statics = new Dictionary<string, object>();
		public readonly string className;
		public readonly object[] args;
		public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			this.args = args;
		}

		public void Call(string methodName, params object[] args) { calls.Add((methodName, args)); }

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default;
		}

		// One value per class and field: a string field reads as its qualified name, any other as an object.
		public T GetStatic<T>(string fieldName)
		{
			string key = className + "." + fieldName;
			if (!statics.TryGetValue(key, out object value))
				statics[key] = value = typeof(T) == typeof(string) ? key : new AndroidJavaObject(key);
			return (T)value;
		}

		public T CallStatic<T>(string methodName, params object[] args) { return (T)(object)new AndroidJavaObject(className, args); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
