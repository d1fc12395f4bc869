// Stand-in for Easy Movie Texture's MediaPlayerCtrl: no video is decoded, only the player's states are kept.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour {
	public enum MEDIAPLAYER_STATE {
		NOT_READY,
		READY,
		PLAYING,
		STOPPED
	}

	public delegate void VideoReady();

	public string m_strFileName;
	public GameObject[] m_TargetMaterial;
	public VideoReady OnReady;

	MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;
	bool loading;
	int loadFrame;

	// The file is ready on the next frame, which raises OnReady once.
	public void Load(string strFileName) {
		m_strFileName = strFileName;
		state = MEDIAPLAYER_STATE.NOT_READY;
		loading = true;
		loadFrame = Time.frameCount;
	}

	void Update() {
		if (loading && Time.frameCount > loadFrame) {
			loading = false;
			if (state == MEDIAPLAYER_STATE.NOT_READY) {
				state = MEDIAPLAYER_STATE.READY;
			}
			if (OnReady != null) {
				OnReady();
			}
		}
	}

	public void Play() {
		state = MEDIAPLAYER_STATE.PLAYING;
	}

	public void Stop() {
		state = MEDIAPLAYER_STATE.STOPPED;
	}

	public void UnLoad() {
		loading = false;
		state = MEDIAPLAYER_STATE.NOT_READY;
	}

	public MEDIAPLAYER_STATE GetCurrentState() {
		return state;
	}
}
