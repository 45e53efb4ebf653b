// Stand-in for the Android device, reached through the engine's Java bridge (AndroidJavaClass,
// AndroidJavaObject): no Java runs; Settings.Secure's android_id is a stable id of this machine,
// made from its host name.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }

		public T Call<T>(string methodName) { return (T)(object)new AndroidJavaObject(className + "." + methodName + "()"); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (className != "android.provider.Settings$Secure" || methodName != "getString" || !"android_id".Equals(args[1]))
				throw new NotSupportedException(className + "." + methodName);
			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
			return (T)(object)Convert.ToHexString(hash, 0, 8).ToLower();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
