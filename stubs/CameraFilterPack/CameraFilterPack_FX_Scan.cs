// Stand-in for Camera Filter Pack's FX_Scan camera effect: nothing is drawn, enabled is kept.
using UnityEngine;

public class CameraFilterPack_FX_Scan : MonoBehaviour {
}
