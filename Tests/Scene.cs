// Each test starts on an empty stand-in with a save of its own, and builds a small screen the way
// the scene would hold it (HomeScreen.Child and Add make the objects).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene : IDisposable
{
	private readonly string dataPath = Path.Combine(Path.GetTempPath(), "standin-test-" + Guid.NewGuid());

	protected Scene()
	{
		Host.Clear(dataPath);
		CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
	}

	public void Dispose()
	{
		if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
	}

	protected static GameObject Obj(string name, GameObject parent = null)
	{
		return HomeScreen.Child(name, parent);
	}

	protected static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return HomeScreen.Add<T>(name, parent);
	}

	protected static string DataFile(string file)
	{
		return Path.Combine(Application.persistentDataPath, file);
	}
}
