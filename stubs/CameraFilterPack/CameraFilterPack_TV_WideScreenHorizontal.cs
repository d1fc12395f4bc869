// Stand-in for Camera Filter Pack's TV_WideScreenHorizontal camera effect: nothing is drawn, enabled is kept.
using UnityEngine;

public class CameraFilterPack_TV_WideScreenHorizontal : MonoBehaviour {
}
