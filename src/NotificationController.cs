/*
 * Shows one on-screen banner (a GUITexture background, a text and a black shadow text) that slides
 * toward an assigned vertical slot, waits its time to live, fades out over one second, then hides,
 * notifies a target and destroys itself. The public fields must be filled in before Start runs,
 * since Start copies the message and colors into the GUI elements at once. Layout can be called at
 * any time and only moves the slide target, which Update eases toward every frame.
 */
using UnityEngine;
using System.Collections;

public class NotificationController : MonoBehaviour
{
	public string notificationMessage;
	
	public GameObject target;
	public string message;
	
	public GUIText text;
	public GUIText textShadow;
	
	public Color foregroundColor;
	public Color backgroundColor;

	public float timeToLive;

    bool isFading = false;
    float targetOffset = 0;
    float currentOffset = 0;
    float currentAlpha = 1;

	// Use this for initialization
	void Start ()
	{
		text.text = notificationMessage;
		textShadow.text = notificationMessage;	

        GetComponent<GUITexture>().color = backgroundColor;
		text.material.color = foregroundColor;
		textShadow.material.color = Color.black;
		
		StartCoroutine(StartFade());
	}
	
	/// <summary>
	/// Slots are 32 pixels apart, so slot 2 gives a target offset of 64 pixels downward.
	/// </summary>
	public void Layout(int slot)
	{
		targetOffset = 32 * slot;	
	}
    IEnumerator StartFade()
    {
		SetOpacity(1);
        yield return new WaitForSeconds(timeToLive);
        isFading = true;
        yield return new WaitForSeconds(1);
        isFading = false;
		// The banner is deactivated before the target is messaged, so a layout pass triggered by
		// that message skips it.
		gameObject.SetActive(false);

		if(target != null)
			target.SendMessage(message);

        Destroy(gameObject);
    }
	
	void Update()
	{
        if (isFading)
        {
            // Each frame moves alpha a fraction deltaTime*5 of the way to zero, so it approaches
            // but does not snap to zero during the one-second fade.
            SetOpacity(Mathf.Lerp(currentAlpha, 0, Time.deltaTime * 5));
        }
        SetOffset(Mathf.Lerp(currentOffset, targetOffset, Time.deltaTime * 5));
    }
	
	
	void SetOffset(float offset)
	{
		currentOffset = offset;
		
		// The background is 132 pixels tall and screen-wide, centred horizontally by the negative
		// half-width inset, and pushed down by the offset.
		GetComponent<GUITexture>().pixelInset = new Rect(-Screen.width / 2, -132 - offset, Screen.width, 132);
		text.pixelOffset = new Vector2(0, -3 - offset);
		// The shadow sits one pixel right of and one pixel below the text.
		textShadow.pixelOffset = new Vector2(1, -4 - offset);		
	}

	void SetOpacity(float val)
	{
		currentAlpha = val;
		GetComponent<GUITexture>().color = new Color(backgroundColor.r, backgroundColor.g, backgroundColor.b, val);
		text.material.color = new Color(foregroundColor.r, foregroundColor.g, foregroundColor.b, val);
		textShadow.material.color = new Color(0 , 0, 0, val);		
	}
}
