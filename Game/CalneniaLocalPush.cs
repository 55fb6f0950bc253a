/*
 * Picks a notification text by system language at start, and on quit schedules a local
 * notification carrying it.
 */
using UnityEngine;

public class CalneniaLocalPush : MonoBehaviour
{
	public string jpMessage;
	public string enMessage;
	
	public int waitTime;
	
	private string message;
	
	void Start()
	{
		Debug.Log("CalneniaLocalPush: Start");
		
		// Only a Japanese system language selects jpMessage; every other language, including
		// unrecognised ones, falls back to enMessage.
		if("Japanese" != Application.systemLanguage.ToString ())
		{
			message = enMessage;
		}
		else {
			message = jpMessage;
		}
	}
	
    void Update() {}

    void OnApplicationQuit() {
        // Reminds the player waitTime seconds after quitting, in the language picked at Start.
        LocalNotification notification = new LocalNotification();
        notification.fireDate = System.DateTime.Now.AddSeconds(waitTime);
        notification.alertBody = message;
        NotificationServices.ScheduleLocalNotification(notification);
    }
}
