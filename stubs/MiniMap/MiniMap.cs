// Stand-in for the minimap library (an asset-store library), not its code: only the members the
// scripts call. Nothing is drawn.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    /// <summary>The object the map centres on.</summary>
    public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
    /// <summary>Whether the object's icon shows on the map.</summary>
    public bool visible = true;
    public void HideItem() => visible = false;
}
