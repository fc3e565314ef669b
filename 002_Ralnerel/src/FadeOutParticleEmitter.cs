/*
 * Turns emission of every ParticleEmitter under ParticleObj on or off. Deactivation waits for the
 * longest particle lifetime found before hiding ParticleObj. Activation runs on each enable unless
 * isOnEnable is cleared.
 */
using UnityEngine;
using System.Collections;

//파티클을 Fade out 시키면서 Destroy 시킴
//SendMessage로 컨트롤...
public class FadeOutParticleEmitter : MonoBehaviour
{
	public GameObject ParticleObj;
	private float fMaxTime;

	public string strSendMessage = "DeactivateParticle";
	public bool isOnEnable = true;
	private bool isActivate = true;

	private void Awake ()
	{
		if(ParticleObj == null)
		{
			ParticleObj = gameObject;
		}
	}
	
	private void OnEnable()
	{
		if(isOnEnable == true)
		{
			ActivateParticle();
		}
	}
	
	public void ActivateParticle()
	{
		isActivate = true;
		ChekcChildParticle();
	}
	
	public void DeactivateParticle()
	{
		isActivate = false;
		
		StartCoroutine("DeactivateParticleCoroutine");
	}
	
	IEnumerator DeactivateParticleCoroutine()
	{
		ChekcChildParticle();

		yield return new WaitForSeconds(fMaxTime);
		
		ParticleObj.SetActive(false);
	}
	
	private void ChekcChildParticle()
	{
		if(ParticleObj.GetComponentsInChildren<ParticleEmitter>().Length > 0)
		{
			ParticleEmitter[] particles = ParticleObj.GetComponentsInChildren<ParticleEmitter>();

			foreach(ParticleEmitter particle in particles)
			{
				particle.emit = isActivate;
				// fMaxTime only grows. It keeps the largest maxEnergy seen across all calls, so a
				// deactivation waits at least as long as any emitter ever found.
				if(fMaxTime < particle.maxEnergy)
				{
					fMaxTime = particle.maxEnergy;
				}
			}
		}
	}
}
