// Stand-in for Stan's Assets IOS Native ReplayKit: no screen recording exists to stop.
using SA.Common.Pattern;

public class ISN_ReplayKit : Singleton<ISN_ReplayKit> {
	public void StopRecording() {
	}
}
