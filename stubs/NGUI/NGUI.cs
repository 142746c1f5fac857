// Stand-in for NGUI: widgets keep what the game sets (text, sprite names, colour, textures), UIButton runs its onClick
// list, NGUITools.AddChild clones prefabs.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of the drawn widgets: a colour whose alpha is the widget's alpha. Nothing is drawn.</summary>
public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public float alpha
    {
        get { return color.a; }
        set
        {
            Color c = color;
            c.a = value;
            color = c;
        }
    }
    /// <summary>NGUI redraws a changed widget; there is no picture here to redraw.</summary>
    public void SetDirty() { }
}

public class UILabel : UIWidget
{
    public string text = "";
    public void UpdateNGUIText() { }
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
    public void Refresh() { }
}

/// <summary>A callback kept in a button's onClick list.</summary>
[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();
    Callback mCallback;
    public EventDelegate(Callback call) { mCallback = call; }
    void Execute()
    {
        if (mCallback != null)
            mCallback();
    }
    /// <summary>Runs every delegate of the list in order (a copy, so a callback may change the list).</summary>
    internal static void Execute(List<EventDelegate> list)
    {
        if (list == null)
            return;
        foreach (EventDelegate d in list.ToArray())
        {
            if (d != null)
                d.Execute();
        }
    }
}

/// <summary>A click (SendMessage "OnClick") runs the onClick list while the button is enabled.</summary>
public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public void OnClick()
    {
        if (enabled)
            EventDelegate.Execute(onClick);
    }
}

public static class NGUITools
{
    /// <summary>
    /// A copy of the prefab placed under the parent at its origin, unrotated, unscaled, on the parent's layer.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }
}
