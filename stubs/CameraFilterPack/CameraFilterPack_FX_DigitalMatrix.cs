// Stand-in for Camera Filter Pack's FX_DigitalMatrix camera effect: nothing is drawn, enabled is kept.
using UnityEngine;

public class CameraFilterPack_FX_DigitalMatrix : MonoBehaviour {
}
