using System;
using UnityEngine ;
using System.Runtime.CompilerServices;

[Serializable]
public class Screenshot : MonoBehaviour
{
	public Screenshot()
	{
	}

	public static void Capture()
	{
		// Fixed file name, so each capture overwrites the previous one.
		Application.CaptureScreenshot ( "screenshot.png" ) ;
	}

	public virtual void Main()
	{
	}
}
