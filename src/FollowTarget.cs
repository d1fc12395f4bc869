/*
 * Keeps this object at a fixed offset from the target every LateUpdate, and once doere clears
 * isDrunk outside VR, it also turns to face the target. sha and sha2 cut time to a fifth and
 * schedule shar or shar2 to restore it. sha2 also jolts the offset outside VR. Start must run
 * before sha2 or shar2, since both read mmm.
 */
using UnityEngine;
using DG.Tweening;

public class FollowTarget : MonoBehaviour 
{
	public Transform target;
	public Vector3 offset = new Vector3(0, 75, 0);

	public Vector3 offset2 = new Vector3(0, 75, 0);


	public bool doer = true;



	CameraFilterPack_TV_WideScreenHorizontal myC;
	/// <summary>
	/// Starts far in the past so the first sha2 call always passes the 10 second cooldown.
	/// </summary>
	float lastShake = -999;


	menuman mmm;
	Tweener shaker;

	public bool isVR;

	Quaternion vq;
	public Vector3 vv;
	public Vector3 vv2;


	public bool isDrunk = true;

	public void doere()
	{
		if (!isVR)
		{
			offset = offset2;
		}

		if (!isVR)
		{
			GetComponent<GlitchEffect>().enabled = false;
		}
		isDrunk = false;
	}


	void Start()
	{
		mmm = FindObjectOfType<menuman>();
		myC = GetComponent<CameraFilterPack_TV_WideScreenHorizontal>();

		isVR = mmm.isVR;
	}


	public void sha2()
	{
		// Besides the cooldown, half of the calls are skipped at random.
		if (Time.timeSinceLevelLoad - lastShake < 10 || Random.Range(0f, 1f) < 0.5f)
		{
			return;
		}

		lastShake = Time.timeSinceLevelLoad;

		if (!mmm.isVR)
		{
			offset.x = Random.Range(-50f, 50);
		}
		if (!mmm.isVR)
		{
			offset.z = Random.Range(-50f, 50);
		}
		if (!mmm.isVR)
		{
			offset.y = Random.Range(-50f, -10);
		}
		if (!mmm.isVR)
		{
			// Only the direction of the random values is kept, so the offset becomes offset2
			// pushed 40 units downward at a slant.
			offset = offset2 + offset.normalized * 40;
		}
		if (!mmm.isVR)
		{
			Time.timeScale /= 5f;
		}
		if (!mmm.isVR)
		{
			// At timeScale 0.2 this gives 0.004, so physics steps per game second stay the same.
			Time.fixedDeltaTime = Time.timeScale * 0.02f;
		}

		// Invoke counts scaled time, so at timeScale 0.2 the delay of 0.3 lasts about 1.5 real
		// seconds.
		Invoke("shar2", Time.timeScale * 1.5f);
		SoundManager.PlaySFX("shutter1");
	}


	public void sha()
	{
		Time.timeScale /= 5f;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
		Invoke("shar", Time.timeScale * 0.5f);
		SoundManager.PlaySFX("shutter1");
	}

	void shar()
	{
		Time.timeScale = 1;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
	}

	void shar2()
	{
		if (!mmm.isVR)
		{
			offset = offset2;
		}
		Time.timeScale = 1;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
	}

	void LateUpdate () 
	{
		if (shaker != null && shaker.IsPlaying())
		{
			return;
		}

		// Runs in LateUpdate so it uses the target's position after this frame's movement.
		transform.position = target.position + offset;

		if (!isDrunk && !isVR)
		{
			transform.LookAt(target);


		}
	}
}
