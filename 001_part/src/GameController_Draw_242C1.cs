/// <summary>
/// Plays a scripted stroke: drawAction moves waterpaste through four preset points and sends a
/// trail effect after it along the last three. Each leg is a linear iTween lasting moveTime and
/// starts after a delay of a whole number of moveTime, so the legs run one after another.
/// </summary>
public class GameController_Draw_242C1 : UnityEngine.MonoBehaviour
{
	
	
	public UnityEngine.Transform[] drawPosition;
    public UnityEngine.GameObject waterpaste;
	public UnityEngine.GameObject drawTrailEffect;
	public UnityEngine.GameObject paper;
	public float moveTime;
	
	public GameController_Draw_242C1 ()
	{
		moveTime = 0.25f;
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
        
	}
    
    public virtual void drawAction ()
	{
        
		// Delays of 0, 1, 2 and 3 times moveTime chain the legs, so with the default 0.25 s the
		// paste reaches drawPosition[3] after 1 s. drawPosition needs at least four entries.
		iTween.MoveTo(waterpaste.gameObject, iTween.Hash(new object[]{"position", drawPosition[0].gameObject.transform.position, "time", moveTime, "delay", 0, "easeType", iTween.EaseType.linear}));
		iTween.MoveTo(waterpaste.gameObject, iTween.Hash(new object[]{"position", drawPosition[1].gameObject.transform.position, "time", moveTime, "delay", moveTime, "easeType", iTween.EaseType.linear}));
		iTween.MoveTo(waterpaste.gameObject, iTween.Hash(new object[]{"position", drawPosition[2].gameObject.transform.position, "time", moveTime, "delay", moveTime * 2f, "easeType", iTween.EaseType.linear}));
		iTween.MoveTo(waterpaste.gameObject, iTween.Hash(new object[]{"position", drawPosition[3].gameObject.transform.position, "time", moveTime, "delay", moveTime * 3f, "easeType", iTween.EaseType.linear}));
		// The trail is shown before its first leg and waits one moveTime. It starts from wherever
		// it already stands and then follows the paste to points 1, 2 and 3.
		drawTrailEffect.SetActive(true);
		iTween.MoveTo(drawTrailEffect.gameObject, iTween.Hash(new object[]{"position", drawPosition[1].gameObject.transform.position, "time", moveTime, "delay", moveTime, "easeType", iTween.EaseType.linear}));
		iTween.MoveTo(drawTrailEffect.gameObject, iTween.Hash(new object[]{"position", drawPosition[2].gameObject.transform.position, "time", moveTime, "delay", moveTime * 2f, "easeType", iTween.EaseType.linear}));
		iTween.MoveTo(drawTrailEffect.gameObject, iTween.Hash(new object[]{"position", drawPosition[3].gameObject.transform.position, "time", moveTime, "delay", moveTime * 3f, "easeType", iTween.EaseType.linear}));
        
	}
	
	public virtual void Main ()
	{
	}
	
}
