// Each test begins as a new run of the game would: the statics of the scripts and of the engine
// stand-in as they were at first (lists and tables emptied), PlayerPrefs in a file of the test's
// own, and the console captured.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Fresh : IDisposable
{
	static Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();
	protected StringWriter output = new StringWriter();
	TextWriter console = Console.Out;
	string prefs = Path.GetTempFileName();

	static Fresh()
	{
		foreach (Type t in typeof(CrazyData).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()))
			if (!t.IsGenericTypeDefinition)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
	}

	public Fresh()
	{
		Restart();
		Console.SetOut(output);
	}

	/// <summary>
	/// Statics as at the start of a new run, with the same PlayerPrefs file.
	/// </summary>
	protected void Restart()
	{
		foreach (KeyValuePair<FieldInfo, object> f in initial) {
			f.Key.SetValue(null, f.Value);
			if (f.Value is IList && !(f.Value is Array)) ((IList)f.Value).Clear();
			if (f.Value is IDictionary) ((IDictionary)f.Value).Clear();
		}
		PlayerPrefs.file = prefs;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}
}
