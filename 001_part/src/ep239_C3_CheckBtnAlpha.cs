/// <summary>
/// Dims a button's material alpha so it reads as inactive until Alpha100 restores it.
/// </summary>
public class ep239_C3_CheckBtnAlpha : UnityEngine.MonoBehaviour
{
	public virtual void Start ()
	{
        // Every button starts dimmed; nothing in this class brightens it on its own.
        Alpha64();
     
    }
    
    public virtual void Update ()
	{
	}
    
    /// <summary>
    /// Sets only the alpha channel to full opacity and keeps the material's RGB as it is.
    /// </summary>
    public virtual void Alpha100 ()
	{
        float number = (float) 1;
        // Color is a struct, so the copy must be edited and written back for the material to
        // change.
        UnityEngine.Color local2 = this.renderer.material.color;
        float local3;
        local2.a = local3 = number;
        UnityEngine.Color local4;
        this.renderer.material.color = local4 = local2;

    }
    
    /// <summary>
    /// Despite the name, the alpha set here is 0.25, not 64/255.
    /// </summary>
    public virtual void Alpha64 ()
	{
        float number = (float) 0.25;
        UnityEngine.Color local0 = this.renderer.material.color;
        float local1;
        local0.a = local1 = number;
        UnityEngine.Color local2;
        this.renderer.material.color = local2 = local0;
       
    }
    
    public virtual void Main ()
	{
	}
}
