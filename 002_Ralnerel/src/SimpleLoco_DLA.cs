/*
 * Wraps an Animator and writes the Speed parameter from Do. The direction argument does not reach
 * the animator. The value is set with no damping while base layer 0 is in the state named Idle,
 * and is otherwise smoothed over m_SpeedDampTime using this frame's deltaTime.
 */
using UnityEngine;

public class SimpleLoco_DLA {
	private Animator m_Animator;
	
	private int m_SpeedId=0;         
	private int m_AgularSpeedId=0;   
	private int m_DirectionId=0;
	
	public float m_SpeedDampTime=0.1f;                     
	public float m_AnguarSpeedDampTime=0.05f;    
	public float m_DirectionResponseTime=0.1f;   

	public SimpleLoco_DLA(Animator animator){
		m_Animator=animator;
		m_SpeedId=Animator.StringToHash("Speed");
		
	}
	public void Do(float speed,float direction){
		AnimatorStateInfo state=m_Animator.GetCurrentAnimatorStateInfo(0);
		bool inTransition=state.IsName("Idle");
		float speedDampTime=inTransition?0:m_SpeedDampTime;
		
		m_Animator.SetFloat(m_SpeedId,speed,speedDampTime,Time.deltaTime);
	}
}
