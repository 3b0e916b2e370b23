// Stand-in for the NGUI widget library (not the library itself): the widgets' state, with only the
// members that src/ and host/ use; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = new Color(1f, 1f, 1f);
}

public class UISlider : MonoBehaviour
{
    public float sliderValue = 1f;
}

/// <summary>A click toggles it; add it before the object's other OnClick handlers so that they read
/// the new state.</summary>
public class UICheckbox : MonoBehaviour
{
    public bool isChecked = true;

    void OnClick()
    {
        isChecked = !isChecked;
    }
}

public class UIPopupList : MonoBehaviour
{
    public List<string> items = new List<string>();
    public GameObject eventReceiver;
    public string functionName = "OnSelectionChange";
    private string mSelection;

    /// <summary>A new selection is sent as functionName(selection) to eventReceiver.</summary>
    public string selection
    {
        get { return mSelection; }
        set
        {
            if (mSelection == value) return;
            mSelection = value;
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, value);
        }
    }
}

public class UISlicedSprite : MonoBehaviour
{
    public enum Type { Simple, Sliced, Tiled, Filled }

    public virtual Type type { get { return Type.Sliced; } }
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }
}
