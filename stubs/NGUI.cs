// Stand-in for the NGUI toolkit: the widgets, the event listener, the tweens and EventDelegate that
// the game's scripts call. Widgets draw nothing; StandIn.Render lists them as text.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1;
    public Color color = new Color(1, 1, 1);
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1;
}

public class UISlider : MonoBehaviour
{
    /// <summary>
    /// value is a plain field here, so setting it notifies nothing, unlike NGUI, where setting a
    /// slider's value runs its onChange callbacks.
    /// </summary>
    public float value = 1;
}

public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
}

public class UIScrollView : MonoBehaviour { }

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}

// Plays from where it stands to the end value over duration, in scaled time.
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float factor;
    bool playing;

    public void ResetToBeginning()
    {
        factor = 0;
        Sample(0);
    }

    public void PlayForward()
    {
        playing = true;
        enabled = true;
    }

    void Update()
    {
        if (!playing) return;
        factor = duration > 0 ? factor + Time.deltaTime / duration : 1;
        if (factor < 1)
        {
            Sample(factor);
            return;
        }
        factor = 1;
        playing = false;
        Sample(1);
        EventDelegate.Execute(onFinished);
    }

    protected abstract void Sample(float f);

    internal override Component Copy()
    {
        UITweener copy = (UITweener)base.Copy();
        copy.onFinished = new List<EventDelegate>(onFinished);
        return copy;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float f) { transform.localPosition = from + (to - from) * f; }
}

public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;

    protected override void Sample(float f)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.alpha = from + (to - from) * f;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void Sample(float f) { transform.localScale = from + (to - from) * f; }
}

public class EventDelegate
{
    public delegate void Callback();

    Callback callback;

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        foreach (EventDelegate d in list)
            if (d.callback == callback) return;
        list.Add(new EventDelegate { callback = callback });
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray()) d.callback();
    }
}
