// Stand-in for Camera Filter Pack's Vision_Aura camera effect: nothing is drawn, enabled is kept.
using UnityEngine;

public class CameraFilterPack_Vision_Aura : MonoBehaviour {
}
