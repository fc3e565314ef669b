using UnityEngine;

/// <summary>
/// Gives the agent's speed and turning angle to its Animator's locomotion blend.
/// </summary>
public class Locomotion
{
	Animator m_Animator;

	public Locomotion(Animator animator)
	{
		m_Animator = animator;
	}

	public void Do(float speed, float direction)
	{
		m_Animator.SetFloat("Speed", speed);
		m_Animator.SetFloat("Direction", direction);
	}
}
