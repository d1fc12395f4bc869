// Stand-in for Camera Filter Pack's Vision_Blood_Fast camera effect: nothing is drawn, enabled is kept.
using UnityEngine;

public class CameraFilterPack_Vision_Blood_Fast : MonoBehaviour {
}
