/*
 * Base for UI panels: Show and hide switch this GameObject on and off; both can be overridden.
 */
using UnityEngine;

public class UIBase : MonoBehaviour
{
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void hide()
    {
        gameObject.SetActive(false);
    }
}
