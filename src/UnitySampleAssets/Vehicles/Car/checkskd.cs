/*
 * Plays the "skid2" effect while the player car's tilting part leans, and stops it when the part
 * is level again or the game is over.
 */
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car {
	public class checkskd : MonoBehaviour {
		new_wheel w1;
		new_wheel w2;
		new_wheel w3;
		new_wheel w4;
		Transform myP;
		Transform player;
		float tiltX;
		float tiltZ;
		float tilt;
		managerSc mym;
		Quaternion lR;
		AudioSource myau;
		public bool enableda = true;
		// Use this for initialization
		void Start () {
			player = GameObject.FindGameObjectWithTag ("Player").transform;
			mym = FindObjectOfType<managerSc> ();
		}
		/// <summary>
		/// myP is the second child of the player's first child; Update resolves it lazily while it
		/// is still null.
		/// </summary>
		public void myPd(){
			myP = player.GetChild(0).GetChild(1);
		}

		// Update is called once per frame
		void Update () {
			if (!enableda) {
				return;
			}
			if (mym.gameOver) {
				SoundManager.StopSFXObject (gameObject);
				return;
			}
			if (myP == null) {
				myPd ();
			}
			lR = myP.localRotation;
			tiltX = lR.x;
			tiltZ = lR.z;
			if (tiltX > 180) {
				tiltX = tiltX - 360;
			}
			if (tiltZ > 180) {
				tiltZ = tiltZ - 360;
			}
			tiltX = Mathf.Abs (tiltX);
			tiltZ = Mathf.Abs (tiltZ);
			// Tilt is the summed magnitude of the x and z components of that local rotation.
			tilt = tiltX + tiltZ;
			// Two thresholds give hysteresis: the sound starts above 0.1 and stops below 0.05, and
			// between them it keeps its current state.
			if (tilt > 0.1f) {
				// A new sound starts only when none is playing, so a sustained tilt does not stack
				// copies.
				if (myau == null || !myau.isPlaying) {
					myau = SoundManager.PlaySFX (gameObject, "skid2", false, 0f, float.MaxValue, float.MaxValue, null, SoundDuckingSetting.DoNotDuck, 0.0f, 1.0f);
				}
			} else if (tilt < 0.05f) {
				if (myau != null) {
					if (myau.isPlaying == true) {
						SoundManager.StopSFXObject (gameObject);
					}
				}
			}
		}
	}

}
