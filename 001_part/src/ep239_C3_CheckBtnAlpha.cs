/// <summary>
/// Dims this object's material to alpha 0.25 on Start, and Alpha100 restores it to 1; both keep the
/// color's RGB.
/// </summary>
public class ep239_C3_CheckBtnAlpha : UnityEngine.MonoBehaviour
{
	public virtual void Start ()
	{
        Alpha64();
     
    }
    
    public virtual void Update ()
	{
	}
    
    public virtual void Alpha100 ()
	{
        float alpha = 1f;
        // Reading and writing renderer.material changes this renderer's own material instance.
        UnityEngine.Color color = this.renderer.material.color;
        color.a = alpha;
        this.renderer.material.color = color;

    }
    
    public virtual void Alpha64 ()
	{
        float alpha = 0.25f;
        UnityEngine.Color color = this.renderer.material.color;
        color.a = alpha;
        this.renderer.material.color = color;
       
    }
    
    public virtual void Main ()
	{
	}
}
