using UnityEngine;

public class DestroySelf : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Destroys the whole GameObject this component is on, not just the component.
    /// </summary>
    public void Destroy()
    {
        Destroy(gameObject);
    }
}

public class GoCD : MonoBehaviour
{
    private UISprite sprite;
    private bool TurnRound = false;
    private float SceneTime = 0;

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Starts a 3 second cooldown. The sprite fill runs from 1 to 0 while the parent's BoxCollider
    /// stays disabled, so the button can't be pressed during it.
    /// </summary>
    public void inist()
    {
        SceneTime = 0;
        sprite = gameObject.GetComponent<UISprite>();
        sprite.fillAmount = 1;
        TurnRound = true;
        transform.parent.GetComponent<BoxCollider>().enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (TurnRound)
        {
            SceneTime += Time.deltaTime;
            if (SceneTime <= 3)
            {
                // Linear fill; for example, at 1.5 seconds k is 0.5 and fillAmount is 0.5.
                float k = SceneTime / 3f;
                sprite.fillAmount = 1 - k;
            }
            else
            {
                TurnRound = false;
                SceneTime = 0;
                sprite.fillAmount = 0;
                // The cooldown is over, so the parent's collider is re-enabled.
                transform.parent.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }
}




public class Swimmer : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves 2 units left every frame, so the speed depends on the frame rate.
        transform.localPosition += new Vector3(-2f, 0, 0);
    }
}
