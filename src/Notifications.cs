/*
 * Static Notify calls find or create a single Notifications object, which spawns a banner from its
 * prefab, configures its controller and parents it under itself. Every creation re-lays out all
 * active children, and each banner calls ForceLayout back by SendMessage when it expires, so the
 * remaining ones close up.
 */
using UnityEngine;

[AddComponentMenu("Notifications")]
public class Notifications : MonoBehaviour
{
	public GameObject notification;
	
	public Color DefaultForegroundColor = Color.white;
	public Color DefaultBackgroundColor = new Color(0.3529412f, 0.3529412f, 0.74509805f);
	public float DefaultTimeToLive = 5.0f;

	private GameObject obj;
	private NotificationController controller;
	private Transform child;

	/// <summary>
	/// Searches the scene on every access; if none exists it creates one and loads the banner
	/// prefab from the Resources folder as "Notification".
	/// </summary>
	private static Notifications instance
	{
		get
		{
			Notifications obj = FindObjectOfType(typeof(Notifications)) as Notifications;
			
			if(obj == null)
			{
				GameObject go = new GameObject("NotificationEngine");
				obj = go.AddComponent<Notifications>();
				obj.notification = Resources.Load("Notification") as GameObject;
			}
			return obj;
		}
	}
	
	public void CreateNotification(string text)
	{
		CreateNotification(text, DefaultForegroundColor, DefaultBackgroundColor, DefaultTimeToLive);
	}
	
	public void CreateNotification(string text, Color foregroundColor, Color backgroundColor, float ttl)
	{
		obj = Instantiate(notification) as GameObject;
		
		controller = obj.GetComponent<NotificationController>();
		controller.notificationMessage = text;
		// The "ForceLayout" message is sent back to this object when the banner expires.
		controller.target = gameObject;
		controller.message = "ForceLayout";
		controller.backgroundColor = backgroundColor;
		controller.foregroundColor = foregroundColor;
		controller.timeToLive = ttl;
		controller.transform.parent = transform;
		
		ForceLayout();
	}
	
	
	void ForceLayout()
	{
		int count = 0;		
		// Walking children from last to first gives the most recently parented banner slot 0; with
		// three active, the oldest gets slot 2, a 64-pixel offset.
		for(int i = transform.childCount - 1; i >= 0; i--)
		{ 
			child = transform.GetChild(i);
			// Expired banners are already inactive and take no slot.
			if(child.gameObject.activeSelf){
				child.SendMessage("Layout", count);
				count++;
			}
		}
	}
	
	public static void Notify(string text)
	{
		instance.CreateNotification(text);
	}
	
	public static void Notify(string text, Color foregroundColor, Color backgroundColor, float ttl)
	{
		instance.CreateNotification(text, foregroundColor, backgroundColor, ttl);
	}
}
