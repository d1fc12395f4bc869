/*
 * Turns player input into driving commands for the CarController on the same object, and turns
 * menu, tutorial and game-over input into string commands for the menu manager's handleb. Each
 * frame, Update first deals with retry, home, pause and tutorial-advance input, often returning
 * early. Only when the run is active does it build a target steer h and throttle v. A smoothed
 * steer value rh follows h and goes to car.Move. It reads shared state (gameOver, didStart,
 * currPow, tutorial flags) from managerSc and menuman, which Awake finds, so those objects must
 * exist in the scene before Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Vehicles.Car;

namespace UnitySampleAssets.Vehicles.Car
{
    [RequireComponent(typeof (CarController))]
    public class CarUserControl : MonoBehaviour
    {
        private CarController car; // the car controller we want to use
		private menuman mmm;
		private tutmanager tutm;
		private int index;
		private string[] cheatCode;

		private float h;    
		private float v;
		private managerSc myMan;
		private bool didD2;
		private bool didD = true;
		private bool steer;
		/// <summary>
		/// Steering value actually sent to car.Move; it builds up over frames toward h instead of
		/// jumping to it.
		/// </summary>
		private float rh;
		/// <summary>
		/// Once cleared by going home from the tutorial, every later Update returns at once.
		/// </summary>
		private bool Leave=true;
		private bool isDev;
		/// <summary>
		/// Lets the car be driven before the manager reports didStart.
		/// </summary>
		public bool startAnyway;
		public float tutc1;
		private bool isTut;

        private void Awake()
        {
            // get the car controller
            car = GetComponent<CarController>();
			myMan = FindObjectOfType<managerSc> ();
			mmm= FindObjectOfType<menuman> ();
			tutm = FindObjectOfType<tutmanager> ();
			cheatCode = new string[] {"c","a","r","s","p","i","n"};
			index = 0;
			// Read only once here, so later changes to myMan.isTut are not seen by this component.
			isTut =myMan.isTut;
			if (!Application.isEditor) {
				isDev = true;
			}
			isDev = false;
        }

		private float cap;
		private bool done;

        private void Update()
        {
			if (!Leave) {
				return;
			}
			if (isTut) {
				if (Input.GetButtonDown ("Space") && myMan.gameOver) {
					// While Time.timeScale is below 1, Space calls skip; at full speed it sends
					// retry2 instead.
					if (Time.timeScale < 1) {
						FindObjectOfType<player_collision2> ().skip ();
					} else {
						mmm.handleb ("retry2");
					}
					return;
				}
				if (Input.GetButtonDown("MenuP")) {
					print ("p2HOME");
					if (isTut) {
						print ("pHOME");
						if (myMan.mmm.tutMan.tutStart) {
							myMan.mmm.tutMan.end ();
						} else {
							Leave = false;
							mmm.handleb ("home");
						}
						return;
					} else if (myMan.didStart && !myMan.gameOver) {
						mmm.handleb ("pause");
						return;
					} else if (myMan.gameOver) {
						FindObjectOfType<player_collision2> ().skip ();
						return;
					}
				}
			} else {
				if (Input.GetButtonDown ("Space") && myMan.gameOver) {
					if (Time.timeScale < 1) {
						FindObjectOfType<player_collision2> ().skip ();
					} else {
						mmm.handleb ("retry2");
					}
					return;
				}	
			}


			if (myMan.gameOver) {
				// Releasing any of these buttons after game over ends the frame before driving; in
				// VR at near-full time scale, with charz active, it also sends sandboxovr.
				if (Input.GetButtonUp ("Space") || Input.GetButtonUp ("menuCancel") || Input.GetButtonUp ("menuOK")) {
					if (Time.timeScale > 0.9f) {
						if (myMan.isVR) {
								if (myMan.mmm.charz.gameObject.activeSelf == true) {
									myMan.mmm.handleb ("sandboxovr");
								}
						}
					}
					return;
				}
			}

			if (!isTut && mmm.inTut) {
				if (isDev) {
					if (Input.touchCount > 0) {
						if (Input.GetTouch (0).phase == TouchPhase.Began) {
							mmm.doTut ();
						}
					}
				} else {
					// GetButton is true while held, not only when pressed, so doTut can be called
					// on every frame the input stays down.
					if (Input.GetMouseButtonDown (0) || Input.GetButton ("menuCancel") || Input.GetButton ("TurnLeft") || Input.GetButton ("TurnRight") || Input.GetButton ("Space") || Mathf.Abs(Input.GetAxis ("AltSteering")) > 0.2f) {
						mmm.doTut ();
					}
				}
			}


			// Checked in a fixed order, so only the first matching state acts: tutorial, running
			// game, moar screen, store, then game over.
			if (Input.GetButtonDown("MenuP")) {
				if (isTut) {
					if (myMan.mmm.tutMan.tutStart) {
						myMan.mmm.tutMan.end ();
						return;
					}
					mmm.handleb ("home");
					return;
				} else if (myMan.didStart && !myMan.gameOver) {
					mmm.handleb ("pause");
					return;
				} else if (mmm.inmoar) {
					mmm.handleb ("moar");
					return;
				} else if (mmm.inStore) {
					mmm.handleb ("menI4");
					return;
				} else if (myMan.gameOver) {
					FindObjectOfType<player_collision2> ().skip ();
				}
			}
			if (myMan.gameOver || (!myMan.didStart && !startAnyway)) {
				// Sends zero input every frame while not running, rather than leaving the last
				// command in place.
				car.Move (0f, 0f);
				return;
			} else {
				// Cleared each frame so only this frame's input counts.
				h = 0;    
				v = 0;
				steer = false;

				if (isDev) {
					if (Input.touchCount == 2) {
						if (Input.GetTouch (0).position.y < Screen.height / 2) {
							if (Input.GetTouch (1).position.y < Screen.height / 2) {
								if ((Input.GetTouch (0).position.x > Screen.width / 2 && Input.GetTouch (1).position.x < Screen.width / 2) || (Input.GetTouch (1).position.x > Screen.width / 2 && Input.GetTouch (0).position.x < Screen.width / 2)) {
									v = 1f;
								}
							}
						}
					} else if (Input.touchCount == 1) {
						if (Input.GetTouch (0).position.y < Screen.height / 2) {
							if (Input.GetTouch (0).position.x > Screen.width / 2) {
								// Turning the other way drops rh to zero at once, so it does not
								// have to unwind through the old direction first.
								if (rh < 0) {
									rh = 0;
								}
								h = 1;
							} else {
								if (rh > 0) {
									rh = -0;
								}
								h = -1f;
							}
							// didD starts true and keeps one-finger steering at zero until a frame
							// with no touches after the start clears it.
							if (didD) {
								h = 0;
							}
						}
					} else if (Input.touchCount == 0) {
						if (myMan.didStart || startAnyway) {
							didD = false;
						}
						h = 0;
						rh = 0;
					}
				} else {

					v = 0;

					if (Input.GetKeyDown (KeyCode.Escape)) {
						if (myMan.didStart && !myMan.gameOver) {
							mmm.handleb ("pause");
						} else if (isTut) {
							myMan.mmm.tutMan.end ();
						} else if (mmm.inmoar) {
							mmm.handleb ("moar");
						} else if (mmm.inStore) {
							mmm.handleb ("menI4");
						}
					}



					if (Input.GetButtonDown ("Powerup") || Input.GetButtonDown ("Powerup2")) {
						// With currPow 0, only power1 is sent; with 1, power2 is sent once occP1
						// is set. Any other value sends nothing.
						if (myMan.currPow == 0) {
							mmm.handleb ("power1");
						} else if (myMan.currPow == 1) {

							if (mmm.occP1 == false) {
								mmm.handleb ("power1");
							} else {
								mmm.handleb ("power2");
							}
						}
					}


					// Both turn buttons held together count as throttle, not steering.
					if ((Input.GetButton ("TurnLeft") && Input.GetButton ("TurnRight")) || Input.GetButton ("AltStandoff") || Input.GetButton ("menuOK") || Input.GetButton ("Space")) {
						v = 1f;
					} else if (Input.GetButton ("TurnLeft")) {
						if (rh > 0) {
							rh = -0;
						}
						h = -1f;
					} else if (Input.GetButton ("TurnRight")) {
						if (rh < 0) {
							rh = 0;
						}
						h = 1f;
					} else if (Input.GetAxis ("AltSteering") != 0) {
						h = Input.GetAxis ("AltSteering");
						// For analog steering, a sign change resets rh, and cap is later reduced
						// to the stick's size.
						if (Mathf.Sign (rh) != Mathf.Sign (h)) {
							rh = 0;
						}
						steer = true;
					} else {
						rh = 0;
						h = 0f;
					}
				}

				// Example: h = 1 adds 0.05 per frame, reaching the 1.5 cap after 30 frames; an
				// axis of 0.4 adds 0.02 per frame up to a cap of 0.6.
				rh += h / 20;

				cap = 1.5f;
				if (steer) {
					cap = Mathf.Abs(h*1.5f);
				}
				if (rh > cap) {
					rh = cap;
				}

				if (rh < -cap) {
					rh = -cap;
				}
				// The label shows tutc1/7.5, so 750 reads 100.0%; done makes fin(0) fire once until
				// tutc1 drops below 750.
				if (isTut && mmm.tutMan.currTut == 0) {
					
					// At the full 1.5 per frame, reaching 750 takes 500 frames.
					tutc1 += Mathf.Abs (rh);
					if (tutc1 > 0) {
						mmm.tutMan.olivz.text = (tutc1 / 7.5f).ToString ("0.0") + "%";
					}
					if (tutc1 > 750 && done==false) {
						done = true;
						mmm.tutMan.fin (0);
					}
					if (tutc1 < 750) {
						done = false;
					}
				}
				// Checked again after the touch and key branches, so these buttons give throttle
				// in either input mode.
				if (Input.GetButton ("AltStandoff") || Input.GetButton ("menuOK") || Input.GetButton ("Space")) {
					v = 1f;
				}


				car.Move (rh, v);


			}
        }

    }
}
