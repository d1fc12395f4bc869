// Stand-in for the GlitchEffect camera effect: nothing is drawn, enabled is kept.
using UnityEngine;

public class GlitchEffect : MonoBehaviour {
}
