// Plain stand-ins for the store and device plug-ins and services (SocialConnector, AndroidNative,
// ScreenshotManager, CalneniaAdManager, CalneniaIosIap, CalneniaAndroidIab). No device, share sheet,
// ad network or store can be had here: each logs what it was asked, and every purchase is unpaid.
using System.Collections;
using System.IO;
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url, string imagePath)
	{
		// A share sheet attaches the image as it is on disk at that moment.
		string image = File.Exists(imagePath) ? imagePath + " (" + new FileInfo(imagePath).Length + " bytes)" : imagePath;
		Debug.Log("SocialConnector.Share " + text + "|" + url + "|" + image);
	}
}

public static class AndroidNative
{
	public static void ShowToastNotification(string text, int duration)
	{
		Debug.Log("AndroidNative.ShowToastNotification " + text);
	}
}

public static class ScreenshotManager
{
	// Saves a capture under persistentDataPath/albumName at the end of the frame.
	public static IEnumerator Save(string fileName, string albumName, bool callback)
	{
		Application.CaptureScreenshot(Path.Combine(albumName, fileName + ".png"));
		yield break;
	}
}

public class CalneniaAdManager : MonoBehaviour
{
	public void showInters()
	{
		Debug.Log("CalneniaAdManager.showInters: no ads here");
	}
}

public class CalneniaIosIap : MonoBehaviour
{
}

public class CalneniaAndroidIab : MonoBehaviour
{
	public void init()
	{
		Debug.Log("CalneniaAndroidIab.init: no store here");
	}

	public void purchase(int item)
	{
		Debug.Log("CalneniaAndroidIab.purchase " + item + ": unpaid");
	}
}
