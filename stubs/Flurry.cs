// Stand-in for the analytics plug-in (MonoSingleton, Analytics.Flurry): nothing is sent; each call
// prints one line with its values.
using System;
using System.Collections.Generic;

public class MonoSingleton<T> where T : new()
{
	public static T Instance = new T();
}

namespace Analytics
{
	public class Flurry
	{
		public void StartSession(string iosApiKey, string androidApiKey)
		{
			Console.WriteLine("Flurry StartSession " + iosApiKey + " " + androidApiKey);
		}

		public void LogUserID(string userId) { Console.WriteLine("Flurry LogUserID " + userId); }

		public void LogEvent(string eventName, Dictionary<string, string> parameters)
		{
			string line = "Flurry LogEvent " + eventName;
			foreach (KeyValuePair<string, string> p in parameters) line += ", " + p.Key + "=" + p.Value;
			Console.WriteLine(line);
		}
	}
}
