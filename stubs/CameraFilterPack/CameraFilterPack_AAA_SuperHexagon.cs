// Stand-in for Camera Filter Pack's AAA_SuperHexagon camera effect: nothing is drawn, enabled is kept.
using UnityEngine;

public class CameraFilterPack_AAA_SuperHexagon : MonoBehaviour {
}
