using UnityEngine;

/// <summary>
/// Plain settings holders shown in the inspector; widths are in texture pixels as used by the
/// painter.
/// </summary>
[System.Serializable]
public class LineTool_103 // Structure
{   
    public float width = 1; // the width of the paint stroke 
}

[System.Serializable]
public class EraserTool_103 // Structure
{   
    public float width = 1; // the width of the paint stroke 
    public float hardness = 1;
}

[System.Serializable]
public class BrushTool_103 // Structure
{   
    public float width = 1;
    public float hardness;
    /// <summary>
    /// Not read by Ep103C3_Painter.
    /// </summary>
    public float spacing = 10;
}

[System.Serializable]
public class Stroke_103 // Structure
{
   public bool enabled = false;
   public float width = 1;
}
