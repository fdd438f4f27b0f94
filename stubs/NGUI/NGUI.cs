// Stand-in for NGUI, a Unity UI add-on that can't be had here: the label, the progress bar and slider,
// and their change callbacks, as the game's scripts call them. Nothing is drawn. The touch events that
// NGUI's camera sends (OnPress, OnDragOver, OnDragOut) come from the host as SendMessage.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UIProgressBar : MonoBehaviour
{
    /// <summary>
    /// The bar whose onChange is running.
    /// </summary>
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    private float mValue;

    /// <summary>
    /// A new value runs every onChange callback, with current set to this bar.
    /// </summary>
    public float value
    {
        get => mValue;
        set
        {
            if (mValue != value)
            {
                mValue = value;
                current = this;
                foreach (EventDelegate d in onChange.ToArray())
                {
                    d.callback();
                }
                current = null;
            }
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class EventDelegate
{
    public delegate void Callback();

    internal Callback callback;

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        list.Add(new EventDelegate { callback = callback });
    }
}
