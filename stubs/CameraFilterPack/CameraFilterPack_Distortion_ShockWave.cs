// Stand-in for Camera Filter Pack's Distortion_ShockWave camera effect: nothing is drawn, enabled is kept.
using UnityEngine;

public class CameraFilterPack_Distortion_ShockWave : MonoBehaviour {
}
