/*
 * Scrolls four background strips down one unit per frame. Each strip is moved back to the top once
 * it passes its lower limit, and the objects spawned under its List child are destroyed. Each wrap
 * points initPos at the strip that receives the next spawns. Every few seconds, two random objects
 * are created at two spawn points and parented to that strip's List, so they scroll with it.
 */
using UnityEngine;
using common;
using System;

public class Scences : MonoBehaviour
{
    Transform t1;
    Transform t2;
    Transform t3;
    Transform t4;
    public int tempTime1;
    public int tempTime2;

    public float scenceTime;

    /// <summary>
    /// Index of the strip that receives new spawns; it starts at 3, and any value outside 1 to 3
    /// sends spawns to strip 4.
    /// </summary>
    private int initPos = 3;
    public int randomTime1;
    public int randomTime2;
    public int randomTime3;
    void Start()
    {
        t1 = transform.FindChild("1");
        t2 = transform.FindChild("2");
        t3 = transform.FindChild("3");
        t4 = transform.FindChild("4");

        // The integer Range excludes its upper bound, so the first spawn interval is 1 or 2
        // seconds.
        randomTime1 = UnityEngine.Random.Range(1, 3);
        randomTime2 = UnityEngine.Random.Range(1, 3);
        randomTime3 = UnityEngine.Random.Range(1, 2);
    }

    void Update()
    {
        scenceTime += Time.deltaTime;

        //滚动物体
        t1.localPosition += new Vector3(0, -1, 0);
        t2.localPosition += new Vector3(0, -1, 0);
        t3.localPosition += new Vector3(0, -1, 0);
        t4.localPosition += new Vector3(0, -1, 0);
        //当到达极限位置后，重置位置，并清空List中的物体。
        //氧气池
        if (t1.localPosition.y <= -1140)
        {
            t1.localPosition = new Vector3(0, 1140, 0);
            // Children are removed from the last index down.
            for (int i = t1.FindChild("List").childCount - 1; i >= 0; i--)
            {
                Destroy(t1.FindChild("List").GetChild(i).gameObject);
            }
            // After strip 1 wraps, spawns go to strip 4; likewise, a wrap of strip 2 sends them to
            // 1, strip 3 to 2, and strip 4 to 3.
            initPos = 4;
        }
        if (t2.localPosition.y <= -1710)
        {
            t2.localPosition = new Vector3(0, 570, 0);
            for (int i = t2.FindChild("List").childCount - 1; i >= 0; i--)
            {
                Destroy(t2.FindChild("List").GetChild(i).gameObject);
            }
            initPos = 1;
        }
        if (t3.localPosition.y <= -1710)
        {
            t3.localPosition = new Vector3(0, 570, 0);
            for (int i = t3.FindChild("List").childCount - 1; i >= 0; i--)
            {
                Destroy(t3.FindChild("List").GetChild(i).gameObject);
            }
            initPos = 2;
        }
        if (t4.localPosition.y <= -1710)
        {
            t4.localPosition = new Vector3(0, 570, 0);
            for (int i = t4.FindChild("List").childCount - 1; i >= 0; i--)
            {
                Destroy(t4.FindChild("List").GetChild(i).gameObject);
            }
            initPos = 3;
        }

        // Spawns once per whole second that is a multiple of randomTime1. tempTime1 blocks repeats
        // within that second and also skips second 0. For example, at 10.3 s with randomTime1 5
        // and tempTime1 5, objects spawn and tempTime1 becomes 10.
        if (tempTime1 != (int)scenceTime && (int)scenceTime % randomTime1 == 0)
        {

            tempTime1 = (int)scenceTime;

            //随机生成氧气池物体
            int i = UnityEngine.Random.Range(1, 4);
            string path = "Prefab/object" + i;
            GameObject go = Resources.Load(path) as GameObject;
            GameObject go1 = GameObject.Instantiate(go);
            if (initPos == 1)
            {
                go1.transform.parent = t1.FindChild("List");
            }
            else if (initPos == 2)
            {
                go1.transform.parent = t2.FindChild("List");
            }
            else if (initPos == 3)
            {
                go1.transform.parent = t3.FindChild("List");
            }
            else
            {
                go1.transform.parent = t4.FindChild("List");
            }
            // The spawn points are children of this object. The world position is set after
            // parenting, while the scale copies the spawn point's local scale.
            go1.transform.position = t1.parent.FindChild("inistPoint1").position;
            go1.transform.localScale = t1.parent.FindChild("inistPoint1").localScale;

            //随机生成氧气池物体
            i = UnityEngine.Random.Range(1, 4);
            path = "Prefab/object" + i;
            GameObject go2 = Resources.Load(path) as GameObject;
            GameObject go3 = GameObject.Instantiate(go2);
            if (initPos == 1)
            {
                go3.transform.parent = t1.FindChild("List");
            }
            else if (initPos == 2)
            {
                go3.transform.parent = t2.FindChild("List");
            }
            else if (initPos == 3)
            {
                go3.transform.parent = t3.FindChild("List");
            }
            else
            {
                go3.transform.parent = t4.FindChild("List");
            }
            // The second object uses inistPoint2 in the same way.
            go3.transform.position = t2.parent.FindChild("inistPoint2").position;
            go3.transform.localScale = t2.parent.FindChild("inistPoint2").localScale;

            // Later intervals are 4 to 6 seconds.
            randomTime1 = UnityEngine.Random.Range(4, 7);
        }
    }



}
