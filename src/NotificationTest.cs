/*
 * Demo GUI with two buttons below screen centre that raise notifications.
 */
using UnityEngine;

public class NotificationTest : MonoBehaviour
{
	int count = 0;
	string[] messages = new string[] { "Notifications are easy", "Call Notifications.Notify(...) To Get Started", "You can customize the color and the time to live for the notification" };


	void OnGUI()
	{
		
		if(GUI.Button(new Rect((Screen.width / 2) - 152, (Screen.height / 2) + 100, 150, 32), "Achievement")){
			Notifications.Notify("Achievement Unlocked: 500 Points");
		
		}
		if (GUI.Button(new Rect((Screen.width / 2) + 2, (Screen.height / 2) + 100, 150, 32), "Message")) {
			// The modulo cycles through the three messages in order: 0, 1, 2, 0.
			Notifications.Notify(messages[count++ % messages.Length]);
		}
	}
}
