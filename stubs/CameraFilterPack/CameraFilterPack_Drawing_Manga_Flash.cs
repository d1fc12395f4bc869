// Stand-in for Camera Filter Pack's Drawing_Manga_Flash camera effect: nothing is drawn, enabled is kept.
using UnityEngine;

public class CameraFilterPack_Drawing_Manga_Flash : MonoBehaviour {
}
