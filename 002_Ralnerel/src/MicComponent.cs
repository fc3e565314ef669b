// The microphone listener on the "Plugin" object: the device's mic is absent, so nothing is heard until isSounded is set.
using UnityEngine;
using com.veltanix.mainutil;

public class MicComponent : MonoBehaviour {

	public GameObject obj_Mic;
	public bool isSounded;

	public void StartSoundSenser(int media, float level) {
		isSounded = false;
		obj_Mic.SetActive(true);
	}

	public void StartSoundSenser(MIC_MEDIA media, float level) {
		StartSoundSenser((int)media, level);
	}

	public void EndMic() {
		isSounded = false;
	}
}
