using UnityEngine;

/// <summary>
/// Stops emission without destroying anything, so existing particles can finish on their own.
/// </summary>
public class ParticleAutoDestoyer : MonoBehaviour {

	private ParticleSystem particleSys;
	private ParticleEmitter particleEmit;

	// Use this for initialization
	void Start () {
		// Either component may be absent; StartAction checks each for null.
		particleSys = this.gameObject.GetComponent<ParticleSystem>();
		particleEmit = this.gameObject.GetComponent<ParticleEmitter>();
	}
	
	void StartAction()
	{
		if(particleSys != null)
		{
			particleSys.Stop();
		}

		if(particleEmit != null)
		{
			particleEmit.emit = false;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
