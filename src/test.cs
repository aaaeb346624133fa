/*
 * Moves its object along x toward the touch or held-mouse position, 0.1 units per call, resetting
 * y and z to 0.
 */
using UnityEngine;

public class test : MonoBehaviour {

    private Vector2 nowpos;
    private Vector2 nextpos;

	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update () 
    {
        if(Input.touchCount>0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // ScreenToWorldPoint returns a Vector3; assigning it to a Vector2 drops z.
                nowpos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                SetPos();
            }
        }

        if(Input.GetMouseButton(0))
        {
            nowpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            SetPos();
        }
	}
    void SetPos()
    {
        
        float distance = nowpos.x - gameObject.transform.position.x;

        // Dead zone: within 0.1 of the target the object stays put, so a 0.1 step never overshoots
        // into a back-and-forth, e.g. distance 0.15 leaves 0.05.
        if ((distance <= 0.1f && distance >= -0.1f) )
        {
            return;
        }
        // Since the distance is already more than 0.1 either way here, this is only a sign test:
        // from x=0 toward 0.5 the object moves to 0.1.
        if (distance > 0.01f)
        {
            nextpos = new Vector3(gameObject.transform.position.x + 0.1f, 0, 0);
        }
        else
        {
            nextpos = new Vector3(gameObject.transform.position.x - 0.1f, 0, 0);

        }

        gameObject.transform.position =nextpos;
    }
}
