/*
 * Saves the current game screen to a PNG file via a static call needing no instance.
 */
using System;
using UnityEngine ;

[Serializable]
public class Screenshot : MonoBehaviour
{
	public static void Capture()
	{
		// A fixed file name means each capture replaces the previous one.
		Application.CaptureScreenshot ( "screenshot.png" ) ;
	}
}
