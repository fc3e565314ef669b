/// <summary>
/// Provides empty Start, Update and Main methods beside a private stage counter.
/// </summary>
public class GameController_242C1 : UnityEngine.MonoBehaviour
{
	
	
	private int stageCount;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
        
	}
    
    public virtual void Main ()
	{
	}
	
}
