/*
 * Handles trigger contacts for the boat and for other moving objects, routing each contact by the
 * other object's name. A name containing "prop" is split into a numeric kind and a prop ID, and
 * any other name is read whole as a monster bundle ID. The boat sends get, hit or monster messages
 * to the player and destroys props, while other objects react only to props. An accelerate prop
 * sets GameDateMgr.bufferSpeed and its shared count flag, which Update clears after three seconds.
 * OnTriggerStay pushes overlapping objects apart along x.
 */
using UnityEngine;
using GameLogical.GameEnitity;

public class Collide : MonoBehaviour {
    /// <summary>
    /// Seconds since the boost began, kept per instance while the count flag is shared by all
    /// instances.
    /// </summary>
    private float time;

	void Start () {
	
	}
	
	void Update () {
        if (Singleton<GameDateMgr>.GetInstance().count)
        {
            time += Time.deltaTime;
            // After more than 3 s, the first instance to get there clears the flag, its own timer
            // and bufferSpeed, ending the 30 set in OnTriggerEnter.
            if (time > 3f)
            {
                Singleton<GameDateMgr>.GetInstance().count = false;
                time = 0f;
                Singleton<GameDateMgr>.GetInstance().bufferSpeed = 0f;
            }
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if(gameObject.name.Contains("GragonBoat"))
        {
			if (other.name.Contains("prop"))
			{
                Singleton<MusicMgr>.GetInstance().SetMusic("Get", MusicMgr.MusicType.ButtonMusic);
				// RemoveEmptyEntries drops the empty text around "prop", so "3prop12" gives kind
				// "3" and ID "12".
				string [] nameTemp = other.name.Split(new string[]{"prop"},System.StringSplitOptions.RemoveEmptyEntries);
                // Kinds numbered up to PROP_GRAIN are pickups and go to the player as get
                // messages; higher kinds go as hit messages.
                if (int.Parse(nameTemp[0]) <= (int)PropKind.PROP_GRAIN)
                {
                    PlayerGetMessage tempMessage = new PlayerGetMessage();
                    tempMessage.type = int.Parse(nameTemp[0]);
                    Singleton<EnitityMgr>.GetInstance().GetPlayer().OnMessage(tempMessage);
                }
                else
                {
                    PlayerHitMessage tempMessage = new PlayerHitMessage();
                    tempMessage.type = int.Parse(nameTemp[0]);
                    Singleton<EnitityMgr>.GetInstance().GetPlayer().OnMessage(tempMessage);
                }
                // Every prop except the accelerate kind is removed after touching the boat; the
                // null check skips IDs the entity manager cannot find.
                if (nameTemp[0] != ((int)PropKind.PROP_ACCELERATE).ToString())
                {
					PropDestroyMessage propDestroyMessage= new PropDestroyMessage();
                    if (Singleton<EnitityMgr>.GetInstance().GetPropByID(nameTemp[1]) != null)
                    {
                        Singleton<EnitityMgr>.GetInstance().GetPropByID(nameTemp[1]).OnMessage(propDestroyMessage);
                    }
                }
			}
			else
			{
                MonsterGetMessage getMonsterMessage = new MonsterGetMessage();
                // Names without "prop" must be plain integers, or int.Parse throws.
                getMonsterMessage.bundleID = int.Parse(other.name);
                Singleton<EnitityMgr>.GetInstance().GetPlayer().OnMessage(getMonsterMessage);
                Singleton<MusicMgr>.GetInstance().SetMusic("Hit", MusicMgr.MusicType.ButtonMusic);
			}
        }
        else
        {
            if(other.name.Contains("prop"))
            {
                string[] nameTemp = other.name.Split(new string []{"prop"},System.StringSplitOptions.RemoveEmptyEntries);
                // For objects other than the boat, an accelerate prop starts the 30 boost and the
                // 3-second timer, and any other prop is destroyed.
                if ((PropKind)int.Parse(nameTemp[0]) == PropKind.PROP_ACCELERATE)
                {
                    Singleton<GameDateMgr>.GetInstance().bufferSpeed = 30f;
                    Singleton<GameDateMgr>.GetInstance().count = true;
                    Singleton<MusicMgr>.GetInstance().SetMusic("Hit", MusicMgr.MusicType.ButtonMusic);
                }
                else
                {
                    PropDestroyMessage message = new PropDestroyMessage();
                    if (Singleton<EnitityMgr>.GetInstance().GetPropByID(nameTemp[1]) != null)
                    {
                        Singleton<EnitityMgr>.GetInstance().GetPropByID(nameTemp[1]).OnMessage(message);
                    }
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        // Non-prop objects and the boat push this object 0.01 units per call away from the other
        // along x; an equal x pushes toward +x.
        if (!other.name.Contains("prop") || other.name.Contains("GragonBoat"))
        {
            if (transform.position.x >= other.transform.position.x)
            {
                transform.position += new Vector3(0.01f, 0, 0);
            }
            else
            {
                transform.position -= new Vector3(0.01f, 0, 0);
            }
        }
        else
        {
            if (other.name.Contains("prop"))
            {
                // Among props, only the accelerate kind is pushed apart like a solid object; other
                // props are left overlapping.
                string[] nameTemp = other.name.Split(new string []{"prop"},System.StringSplitOptions.None);
                if (nameTemp[0] == ((int)PropKind.PROP_ACCELERATE).ToString())
                {
                    if (transform.position.x >= other.transform.position.x)
                    {
                        transform.position += new Vector3(0.01f, 0, 0);
                    }
                    else
                    {
                        transform.position -= new Vector3(0.01f, 0, 0);
                    }
                }
            }
        }
    }
}
