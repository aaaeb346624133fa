/*
 * Runs one race scene: Start loads the clicked level's data, spends its energy cost, sorts the
 * level's spawn entries by distance, builds the UI and the player, and counts the monster entries
 * up front. Each frame, while the entity manager's AI state is on, Update advances the travelled
 * distance from the player's pulling stat, scrolls four background tiles and the finish line
 * downward, and recycles tiles that fall off the bottom. It also spawns scenery, then spawns props
 * or monsters as their distances are reached, and keeps GameDateMgr.m_FrontNum equal to the number
 * of monsters above the player. Touches steer the player sideways through a joystick that SetPos
 * creates; skill items act through SetProp and entity messages.
 */
using System.Collections.Generic;
using UnityEngine;
using GameLogical.GameEnitity;
using GameLogical;
using common;


/// <summary>
/// 主界面相关的东东
/// </summary>
public class SceneManager : MonoBehaviour
{
    private float cdTime = 0;
    /// <summary>
    /// Seconds of active play; only grows while the AI state is on, and its whole-second value
    /// paces the scenery spawners.
    /// </summary>
    public float sceneTime = 0;
    public float tmpTime = 0f;

    public bool m_LockShootTime = false;
    public int LockTime = 0;
    public int RandomTime = 0;

    public int RendemPropLockTime = 0;
    public int initBoatNum = 0;

    /// <summary>
    /// Set once the finish line has been created, so it is made only one time per race.
    /// </summary>
    public bool initFinishLine = false;
    /// <summary>
    /// Set when the finish line is spawned; Update scrolls it only while this is non-null.
    /// </summary>
    public Transform finishLine = null;

    /// <summary>
    /// The joystick object made on the first touch began and destroyed on touch ended; it being
    /// null tells SetPos to make a new one.
    /// </summary>
    public GameObject initPoint = null;

    public SceneUI sceneUI;

    /// <summary>
    /// Holds the touch point in world space, z dropped, when the touch began.
    /// </summary>
    private Vector2 nowpos;
    private Vector2 nextpos;

    /// <summary>
    /// Index of the spawn entry created last; Update spawns only when otherIdIndex differs from it.
    /// </summary>
    private int lockOtherIndex = -1;

    /// <summary>
    /// The four background tiles, child objects named "1" to "4", that scroll down and are recycled
    /// in a loop.
    /// </summary>
    private Transform t1;
    private Transform t2;
    private Transform t3;
    private Transform t4;

    /// <summary>
    /// Last whole second at which spawner 1 and spawner 2 fired; each spawner fires at most once
    /// per whole second.
    /// </summary>
    public int tempTime1 = 0;
    public int tempTime2 = 0;

    /// <summary>
    /// Spawn intervals in seconds. Random.Range with ints leaves out the upper bound, so Range(1,
    /// 2) gives 1 and each spawner fires on every new whole second.
    /// </summary>
    public int randomTime1 = 0;
    public int randomTime2 = 0;

    public int m_MaxHitStar = 0;

    /// <summary>
    /// Selects which tile's List new scenery is parented to (1 to 4; any other value means tile 4);
    /// starts at tile 3 and changes when a tile recycles.
    /// </summary>
    private int initPos = 3;

    GameLogical.LevelMoudleData levelData;

    /// <summary>
    /// Spawn entry ids for this level, sorted in Start by ascending distance so Update can spawn
    /// them in order.
    /// </summary>
    private int[] othersId;
    /// <summary>
    /// Distance at which the entry at otherIdIndex is due.
    /// </summary>
    private int nextInistDistance;
    
    //实例化下一个对象的位置
    private int otherIdIndex;
    
    /// <summary>
    /// Race distance so far, in level units; compared with the level Length and entry distances.
    /// </summary>
    public float distance = 0;
    /// <summary>
    /// Downward scroll for this frame in local units, five times the distance gained.
    /// </summary>
    public float objectMove=0;

    // Use this for initialization
    void Start()
    {
        // Clear the finish line and joystick references so a new race starts without them.
        initFinishLine = false;
        finishLine = null;
        initPoint = null;
        Singleton<GameDateMgr>.GetInstance().m_FrontNum = 0;
        Singleton<UIManager>.GetInstance().sceneManager = this;
        Singleton<GameDateMgr>.GetInstance().changeEnergy = 0;
        // Tiles are found by child name; a missing child leaves the field null and Update would
        // fail when it moves it.
        t1 = transform.FindChild("1");
        t2 = transform.FindChild("2");
        t3 = transform.FindChild("3");
        t4 = transform.FindChild("4");
        // Both come out as 1, because the int overload of Random.Range never returns its upper
        // bound.
        randomTime1 = Random.Range(1, 2);
        randomTime2 = Random.Range(1, 2);

        // levelData has to be loaded before CreatPlayer and Update read MaxHit, Length, otherIds
        // and EnergyCost.
        levelData = (GameLogical.LevelMoudleData)Singleton<fileMgr>.GetInstance().GetData(Singleton<GameDateMgr>.GetInstance().nowClickLevel, CsvType.CSV_TYPE_LEVEL);
        othersId = levelData.otherIds;
        // Each race, Next and Again included, spends its level's energy cost.
        Singleton<GameDateMgr>.GetInstance().CutBlood(levelData.EnergyCost);
        
        //冒泡排序 距离从小到大排序
        for (int i = 0; i < othersId.Length; i++)
        {
            // Bubble sort by each entry's distance, looked up in the other-table on every
            // comparison. Example: distances 300, 100, 200 end as 100, 200, 300. Equal distances
            // keep their order.
            for (int j = 0; j < (othersId.Length - 1 - i); j++)
            {
                int distance1 = ((GameLogical.OthersMoudleData)Singleton<fileMgr>.GetInstance().GetData(othersId[j], CsvType.CSV_TYPE_OTHER)).distance;
                int distance2 = ((GameLogical.OthersMoudleData)Singleton<fileMgr>.GetInstance().GetData(othersId[(j + 1)], CsvType.CSV_TYPE_OTHER)).distance;
                if (distance1 > distance2)
                {
                    int tmp = othersId[j + 1];
                    othersId[j + 1] = othersId[j];
                    othersId[j] = tmp;
                }
            }
        }

        // The first entry's distance is read here, so the level must list at least one other id.
        otherIdIndex = 0;
        nextInistDistance = ((GameLogical.OthersMoudleData)Singleton<fileMgr>.GetInstance().GetData(othersId[otherIdIndex], CsvType.CSV_TYPE_OTHER)).distance;

        // Turns the AI state on; Update does nothing while it is off.
        Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().SetAIState(true);

        Singleton<UIManager>.GetInstance().sceenPanel = this;

        SkillInit();
        Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().Init();

        // The SceneUI prefab is parented under this object with zero offset and unit scale, so it
        // shares the tiles' space.
        GameObject o = Singleton<resourcesMgr>.GetInstance().GetGameObject("SceneUI");
        GameObject sui = GameObject.Instantiate(o);
        sui.transform.parent = transform;
        sui.transform.localPosition = Vector3.zero;
        sui.transform.localScale = Vector3.one;

        // The player is created before SceneUI.inist runs, and sceneUI is assigned only after
        // both, which is why Update checks it for null.
        CreatPlayer();
        sui.GetComponent<SceneUI>().inist();
        
        sceneUI = sui.GetComponent<SceneUI>();
        
        //计算怪兽和障碍物的总数, 主要是为了计算前方障碍物的数量,不然会出更新报错
        for (int i = 0; i < othersId.Length; i++)
        {
            // Entries with OtherId below 100 become monsters in Update. Counting them here means
            // monsters not yet spawned already count as ahead of the player, and CreateMonster
            // spawns them with isFront true so they are not counted twice.
            GameLogical.OthersMoudleData omd = (GameLogical.OthersMoudleData)Singleton<fileMgr>.GetInstance().GetData(othersId[i], CsvType.CSV_TYPE_OTHER);
            if(omd.OtherId < 100)
            {
                Singleton<GameDateMgr>.GetInstance().m_FrontNum++;
            }
        }
    }

    private void SkillInit()//技能初始化
    {
    }
    /// <summary>
    /// Uses the skill item whose number is the clicked object's name. It returns early when none
    /// are owned. Otherwise it applies the effect and takes one item off the stored count.
    /// </summary>
    private void SkillClick(GameObject go)
    {
        // The object name must be a plain integer, or int.Parse throws.
        int num = int.Parse(go.name);
        if (Singleton<GameDateMgr>.GetInstance().GetItemNum((ItemSkillType)num) <= 0)
        {
            return;
        }
        PropData tmpdata = SetProp(num);
        switch (num)
        {


            // Types 1 to 3 are sent to the player as one message carrying the type, duration and
            // value from SetProp.
            case 1:
            case 2:
            case 3:
                GameLogical.GameEnitity.PlayerGetMessage pgme = new GameLogical.GameEnitity.PlayerGetMessage();
                pgme.type = tmpdata.m_Type;
                pgme.cd = tmpdata.m_Duration;
                pgme.valu = tmpdata.m_Valu;
                Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetPlayer().OnMessage(pgme);
                break;
            // Type 4 freezes every shooting entity for the skill's duration and shows one ice
            // effect per entity at the player.
            case 4:
                GameLogical.GameEnitity.ShootStopMessage ssm = new GameLogical.GameEnitity.ShootStopMessage();
                ssm.Cdtime = tmpdata.m_Duration;
                for (int i = 0; i < Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetShootyList().Count; i++)
                {

                    GameObject iceGo =Singleton<resourcesMgr>.GetInstance().GetGameObject("ice");
                    GameObject renderObject = GameObject.Instantiate(iceGo);
                    renderObject.transform.parent = Singleton<UIManager>.GetInstance().UIParent;
                    renderObject.transform.localScale = Vector3.one;
                    renderObject.transform.position = Singleton<EnitityMgr>.GetInstance().GetPlayer().GetRenderObject().transform.position;

                    Vector3 iceUp = renderObject.transform.up;
                    // Vector from the entity to the player; the ice is turned so its up axis lines
                    // up with it.
                    Vector3 moveTo3D = Singleton<EnitityMgr>.GetInstance().GetPlayer().GetRenderObject().transform.position - Singleton<EnitityMgr>.GetInstance().GetShootyList()[i].m_object.transform.position;

                    // Vector3.Angle is unsigned, so the z sign of the cross product picks the turn
                    // direction. Example: up (0,1,0) and direction (1,0,0) give angle 90 and cross
                    // z -1, so the rotation is -90, a clockwise turn.
                    Vector3 normalVector = Vector3.Cross(iceUp, moveTo3D);
                    float angle = Vector3.Angle(iceUp, moveTo3D);
                    if (normalVector.z < 0) angle = -angle;
                    renderObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));

                    Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetShootyList()[i].OnMessage(ssm);
                }
                break;
            case 5:
                // Type 5 acts on at most as many entities as exist. Example: value 3 with 2
                // entities gives 2 cut effects at the player.
                int monsternum = tmpdata.m_Valu > Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetShootyList().Count ? Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetShootyList().Count : tmpdata.m_Valu;
                GameLogical.GameEnitity.ShootCloseMessage scm = new GameLogical.GameEnitity.ShootCloseMessage();
                for (int i = 0; i < monsternum; i++)
                {
                    GameObject cutPrefab = Singleton<resourcesMgr>.GetInstance().GetGameObject("cut");

                    GameObject cut = GameObject.Instantiate(cutPrefab);
                    cut.transform.parent = Singleton<UIManager>.GetInstance().UIParent;
                    cut.transform.localScale = Vector3.one;
                    cut.transform.position = Singleton<EnitityMgr>.GetInstance().GetPlayer().m_object.transform.position;

                }
                break;
            default: break;
        }


        // Only reached once the count check passed; the label is then refreshed with the stored
        // count read back.
        Singleton<GameDateMgr>.GetInstance().ChangeItemNum((ItemSkillType)num, -1);
        ChangeItemLabel(num, Singleton<GameDateMgr>.GetInstance().GetItemNum((ItemSkillType)num));

    }
    /// <summary>
    /// Sends a cut message to the first entity in the shooting list; the list must not be empty.
    /// </summary>
    public void CallBackCloseSendMessage()
    {
        GameLogical.GameEnitity.ShootCutMessage cut = new GameLogical.GameEnitity.ShootCutMessage();
        Singleton<EnitityMgr>.GetInstance().GetShootyList()[0].OnMessage(cut);
    }
    /// <summary>
    /// Sends a freeze message, with its Cdtime left at the default, to the entity at index, which
    /// must be inside the list.
    /// </summary>
    public void CallBackFreezeSendMessage(int index)
    {
        GameLogical.GameEnitity.ShootStopMessage ssm = new GameLogical.GameEnitity.ShootStopMessage();
        Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetShootyList()[index].OnMessage(ssm);
    }
    /// <summary>
    /// Builds the skill's data from its saved level, stored in PlayerPrefs under "Skill" plus the
    /// type number. The first read saves level 1.
    /// </summary>
    public PropData SetProp(int type)
    {
        PropData tmpdata = new PropData();
        tmpdata.m_Type = type;
        if (PlayerPrefs.GetInt("Skill" + type, 0) == 0)
        {
            PlayerPrefs.SetInt("Skill" + type, 1);
            tmpdata.m_Leve = 1;
        }
        else
        {
            tmpdata.m_Leve = PlayerPrefs.GetInt("Skill" + type);
        }


        // Types 3 and 5 are instant: the level is their strength. Example: level 2 gives value 2
        // and duration 0.
        if (type == 3 || type == 5)
        {
            tmpdata.m_Duration = 0;
            tmpdata.m_Valu = tmpdata.m_Leve;
        }
        else
        {
            // The others last for level + 2 seconds. Example: level 1 gives 3 and level 4 gives 6.
            tmpdata.m_Duration = 3 + tmpdata.m_Leve - 1;
            tmpdata.m_Valu = 0;
        }
        return tmpdata;

    }
    public void ChangeItemLabel(int type, int num)
    {
    }

    /// <summary>
    /// Builds the player from the selected boat's row at the current boat level. It reads
    /// levelData, so it runs only after Start has loaded it.
    /// </summary>
    public void CreatPlayer()
    {

        PlayerData pd = new PlayerData();
        BoatMoudleData bmd = (BoatMoudleData)Singleton<fileMgr>.GetInstance().GetData(Singleton<GameDateMgr>.GetInstance().boatId, CsvType.CSV_TYPE_BOAT);
        // Each stat is base + growth × (boatLevel − 1) + the crew bonus. Example: pull 10, growth
        // 2, level 3 and bonus 5 give 10 + 4 + 5 = 19.
        pd.pulling = bmd.pull + bmd.pullGrowth * (Singleton<GameDateMgr>.GetInstance().boatLevel - 1) + Singleton<GameDateMgr>.GetInstance().menbersAddProperty();
        pd.duable = bmd.durable + bmd.durableGrowth * (Singleton<GameDateMgr>.GetInstance().boatLevel - 1) + Singleton<GameDateMgr>.GetInstance().menbersAddProperty();
        // The number of hits the player can take starts at full durability.
        pd.canHitCount = pd.duable;
        pd.StarMaxHit = levelData.MaxHit;
        pd.flexible = bmd.flexible + bmd.flexibleGrowth * (Singleton<GameDateMgr>.GetInstance().boatLevel - 1) + Singleton<GameDateMgr>.GetInstance().menbersAddProperty();
        Singleton<EnitityMgr>.GetInstance().CreateEnitity(EnitityType.ENITITY_TYPE_PLAYER, pd);
        Singleton<MusicMgr>.GetInstance().SetMusic("LevelBg", MusicMgr.MusicType.BgMusic, true);
    }

    public void Update()
    {

        // While the AI state is off, nothing moves, spawns or reads input.
        if (!Singleton<EnitityMgr>.GetInstance().GetAIState())
            return;

        sceneTime += Time.deltaTime;
        // Speed grows with pulling and changeSpeed as a percentage, times IsStop, so an IsStop of
        // zero stops all scrolling. Example: deltaTime 0.02, pulling 20, changeSpeed 0 and IsStop
        // 1 give 10 × 0.02 × 120 / 100 = 0.24.
        float deltaDistance = 10 * Time.deltaTime * (100 + Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetPlayer().m_data.pulling + Singleton<GameDateMgr>.GetInstance().changeSpeed) / 100 * Singleton<GameDateMgr>.GetInstance().IsStop;

        objectMove = deltaDistance*5;
        // The scroll amount is shared through GameDateMgr so the finish line and tiles below move
        // by the same amount this frame.
        Singleton<GameDateMgr>.GetInstance().deltaDis = objectMove;

        distance += deltaDistance;
        if(sceneUI != null)
        sceneUI.UpdateData(Time.deltaTime,distance);

        if(finishLine != null)
        finishLine.localPosition += new Vector3(0, -Singleton<GameDateMgr>.GetInstance().deltaDis, 0);

        // Only the first touch is read. Steering runs once per touch, on its began phase, and the
        // joystick is removed on its ended phase.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                nowpos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                RaycastHit hit;
                // A touch on the SceneUI collider does not steer. When nothing is hit,
                // hit.transform stays null and steering runs.
                Physics.Raycast(ray, out hit);
                if (hit.transform == null || hit.transform.name != "SceneUI(Clone)")
                {
                    SetPos();
                }

            }
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (initPoint != null)
                {
                    Destroy(initPoint);
                    initPoint = null;
                }
            }
        }

        // All four tiles scroll by the same amount, so their 640-unit spacing holds.
        t1.localPosition += new Vector3(0, -Singleton<GameDateMgr>.GetInstance().deltaDis, 0);
        t2.localPosition += new Vector3(0, -Singleton<GameDateMgr>.GetInstance().deltaDis, 0);
        t3.localPosition += new Vector3(0, -Singleton<GameDateMgr>.GetInstance().deltaDis, 0);
        t4.localPosition += new Vector3(0, -Singleton<GameDateMgr>.GetInstance().deltaDis, 0);

        // A tile at or below -1280 jumps to 640 above the tile before it in the cycle (t1 above
        // t4, t2 above t1, and so on). Its spawned scenery is destroyed and later scenery goes
        // into the named tile. The checks run in order, so a later check sees positions already
        // moved.
        if (t1.localPosition.y <= -1280)
        {
            t1.localPosition = new Vector3(0, t4.localPosition.y + 640, 0);

            int count = t1.FindChild("List").childCount;
            for (int i = count - 1; i >= 0; i--)
            {
                Destroy(t1.FindChild("List").GetChild(i).gameObject);
            }
           
            initPos = 4;
        }
        if (t2.localPosition.y <= -1280)
        {
            t2.localPosition = new Vector3(0, t1.localPosition.y + 640, 0);

            int count = t2.FindChild("List").childCount;
            for (int i = count - 1; i >= 0; i--)
            {
                Destroy(t2.FindChild("List").GetChild(i).gameObject);
            }
            
            initPos = 1;
        }
        if (t3.localPosition.y <= -1280)
        {
            t3.localPosition = new Vector3(0, t2.localPosition.y + 640, 0);
            int count = t3.FindChild("List").childCount;
            for (int i = count - 1; i >= 0; i--)
            {
                Destroy(t3.FindChild("List").GetChild(i).gameObject);
            }
            initPos = 2;

        }
        if (t4.localPosition.y <= -1280)
        {
            t4.localPosition = new Vector3(0, t3.localPosition.y + 640, 0);
            int count = t4.FindChild("List").childCount;
            for (int i = count - 1; i >= 0; i--)
            {
                Destroy(t4.FindChild("List").GetChild(i).gameObject);
            }
            initPos = 3;

        }


            // Two independent scenery spawners. Each picks one of the prefabs object1 to object7,
            // since the int range excludes 8, and places it at its own spawn point. It is parented
            // to the current tile's List so it scrolls with that tile and is cleared when the tile
            // recycles.
            int num=0;
            string path = "";

            // Comparing with the last fired second keeps a spawner from firing again on later
            // frames of the same second.
            if (tempTime1 != (int)sceneTime)
            {
                if ((int)sceneTime % randomTime1 == 0)
                {
                    tempTime1 = (int)sceneTime;

                    num = Random.Range(1, 8);
                    path = "Prefab/object" + num;
                    GameObject prefab1 = Resources.Load(path) as GameObject;
                    GameObject o1 = GameObject.Instantiate(prefab1);
                    if (initPos == 1)
                    {
                        o1.transform.parent = t1.FindChild("List");
                    }
                    else if (initPos == 2)
                    {
                        o1.transform.parent = t2.FindChild("List");
                    }
                    else if (initPos == 3)
                    {
                        o1.transform.parent = t3.FindChild("List");
                    }
                    else
                    {
                        o1.transform.parent = t4.FindChild("List");
                    }
                    // The world position and scale come from the spawn point after parenting, so
                    // the tile's transform does not shift the object.
                    o1.transform.position = t1.parent.FindChild("inistPoint1").position;
                    o1.transform.localScale = t1.parent.FindChild("inistPoint1").localScale;
                    randomTime1 = Random.Range(1, 2);
                }
            }

            if (tempTime2 != (int)sceneTime)
            {
                if ((int)sceneTime % randomTime2 == 0)
                {
                    tempTime2 = (int)sceneTime;

                    num = Random.Range(1, 8);
                    path = "Prefab/object" + num;
                    GameObject prefab2 = Resources.Load(path) as GameObject;
                    GameObject o2 = GameObject.Instantiate(prefab2);
                    if (initPos == 1)
                    {
                        o2.transform.parent = t1.FindChild("List");
                    }
                    else if (initPos == 2)
                    {
                        o2.transform.parent = t2.FindChild("List");
                    }
                    else if (initPos == 3)
                    {
                        o2.transform.parent = t3.FindChild("List");
                    }
                    else
                    {
                        o2.transform.parent = t4.FindChild("List");
                    }
                    o2.transform.position = t2.parent.FindChild("inistPoint2").position;
                    o2.transform.localScale = t2.parent.FindChild("inistPoint2").localScale;
                    randomTime2 = Random.Range(1, 2);
                }
            }

            // The finish line appears 100 units before the level's end, at local y 400, and
            // scrolls down from the next frame. Example: Length 2000 makes it appear once distance
            // passes 1900.
            if (!initFinishLine && distance > levelData.Length - 100)
            {
                initFinishLine = true;

                GameObject o = Singleton<resourcesMgr>.GetInstance().GetGameObject("FinishLine");
                GameObject finishLineO = GameObject.Instantiate(o);
                finishLineO.transform.parent = transform;
                finishLineO.transform.localScale = Vector3.one;
                finishLineO.transform.localPosition = new Vector3(0, 400, 0);
                finishLine = finishLineO.transform;
            }

            // At most one entry spawns per frame, so two entries at the same distance come out on
            // consecutive frames. Once otherIdIndex reaches the array length, no more entries
            // spawn.
            if ((int)distance >= nextInistDistance && otherIdIndex != lockOtherIndex && otherIdIndex < othersId.Length)
            {
                // On the last entry the next distance is left as it is; the index moving past the
                // end stops further spawns.
                if (otherIdIndex + 1 < othersId.Length) nextInistDistance = ((GameLogical.OthersMoudleData)Singleton<fileMgr>.GetInstance().GetData(othersId[otherIdIndex + 1], CsvType.CSV_TYPE_OTHER)).distance;

                GameLogical.OthersMoudleData omd = (GameLogical.OthersMoudleData)Singleton<fileMgr>.GetInstance().GetData(othersId[otherIdIndex], CsvType.CSV_TYPE_OTHER);
                // Ids of 100 and up are props; lower ids are monsters, matching the count made in
                // Start.
                if (omd.OtherId >= 100)
                {
                    CreatProp(othersId[otherIdIndex]);
                }
                else
                {
                    CreateMonster(othersId[otherIdIndex]);
                }
                lockOtherIndex = otherIdIndex;
                otherIdIndex++;
            }

            // Keeps m_FrontNum equal to the number of shooting entities whose y is above the
            // player's. The continue lets an entity change side at most once per frame, and an
            // equal y changes nothing.
            for (int i = 0; i < Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetShootyList().Count; i++)
            {
                if (Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetShootyList()[i].m_data.isFront)
                {
                    if (Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetShootyList()[i].m_object.transform.position.y < Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetPlayer().m_object.transform.position.y)
                    {
                        Singleton<GameDateMgr>.GetInstance().m_FrontNum--;
                        Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetShootyList()[i].m_data.isFront = false;
                        continue;
                    }
                }
                if (!Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetShootyList()[i].m_data.isFront)
                {
                    if (Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetShootyList()[i].m_object.transform.position.y > Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetPlayer().m_object.transform.position.y)
                    {
                        Singleton<GameDateMgr>.GetInstance().m_FrontNum++;
                        Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetShootyList()[i].m_data.isFront = true;
                         continue;
                    }
                }


            }
    }

    /// <summary>
    /// Puts the joystick at the touch point if none exists yet, then sets the knob from the touch.
    /// The player moves one small step per touch began; the knob's local x within ±2 moves nothing.
    /// </summary>
    void SetPos()
    {
        if (initPoint == null)
        {
            GameObject o = Singleton<resourcesMgr>.GetInstance().GetGameObject("Point");
            // The joystick is parented to the SceneUI instance created in Start and keeps the
            // touch's world position.
            initPoint = GameObject.Instantiate(o);
            initPoint.transform.parent = transform.FindChild("SceneUI(Clone)");
            initPoint.transform.localScale = Vector3.one;
            initPoint.transform.position = nowpos;
        }
        // Only the knob's local x is kept, clamped to ±30; inside that, it takes the touch's x from
        // the screen centre, so a touch right of centre steers right.
        Transform joyStick = initPoint.transform.FindChild("JoyStick/Sprite/Sprite");
        joyStick.position = nowpos;
        if (joyStick.localPosition.x < -30)
        {
            joyStick.localPosition = new Vector3(-30, 0, 0);
        }
        else if (joyStick.localPosition.x > 30)
        {
            joyStick.localPosition = new Vector3(30, 0, 0);
        }
        else
        {
            joyStick.localPosition = new Vector3(transform.InverseTransformPoint(nowpos).x, 0, 0);
        }
        if (joyStick.localPosition.x < 2 && joyStick.localPosition.x > -2) return;
        // The step multiplier is the crew bonus divided by 10 with integer division, and at least
        // 1. Example: a bonus of 35 gives 3, a 0.027 world-unit step; a bonus of 9 gives 1.
        int addsp = Singleton<GameDateMgr>.GetInstance().menbersAddProperty() / 10 <= 0 ? 1 : Singleton<GameDateMgr>.GetInstance().menbersAddProperty() / 10;
        if (joyStick.localPosition.x > 2)
        {

            // Only x changes; the player keeps its y. The value passes through the Vector2 field,
            // so z is set to 0.
            nextpos = new Vector3(Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetPlayer().m_object.transform.position.x + 0.009f * addsp, Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetPlayer().m_object.transform.position.y, 0);
        }
        else
        {
            nextpos = new Vector3(Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetPlayer().m_object.transform.position.x - 0.009f * addsp, Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetPlayer().m_object.transform.position.y, 0);

        }
        Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().GetPlayer().m_object.transform.position = nextpos;

    }

    /// <summary>
    /// 创建道具
    /// </summary>
    /// <param name="id"></param>
    public void CreatProp(int id)
    {
        GameLogical.OthersMoudleData omd = (GameLogical.OthersMoudleData)Singleton<fileMgr>.GetInstance().GetData(id, CsvType.CSV_TYPE_OTHER);
        GameLogical.ItemMoudleData imd = (GameLogical.ItemMoudleData)Singleton<fileMgr>.GetInstance().GetData(omd.OtherId, CsvType.CSV_TYPE_ITEM);

        PropData pd = new PropData();
        pd.m_Type = imd.buffType;
        // Props appear at the entry's x and y 400, the same height as the finish line's start.
        pd.m_Position = new Vector3(omd.xAxes, 400, 0);
        Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().CreateEnitity(EnitityType.ENITITY_TYPE_ITEM, pd);
    }


    /// <summary>
    /// 创建怪兽
    /// </summary>
    /// <param name="id"></param>
    void CreateMonster(int id)
    {
        GameLogical.OthersMoudleData omd = (GameLogical.OthersMoudleData)Singleton<fileMgr>.GetInstance().GetData(id, CsvType.CSV_TYPE_OTHER);
        GameLogical.MonsterMoudleData mmd = (GameLogical.MonsterMoudleData)Singleton<fileMgr>.GetInstance().GetData(omd.OtherId, CsvType.CSV_TYPE_MONSTER);
        ShootData sd = new ShootData();
        sd.moudleID = omd.OtherId;
        // A counter starting at 1 numbers monsters in the order they are created during this
        // scene.
        ++initBoatNum;
        sd.nowInitNum = initBoatNum;
        // New monsters start marked as ahead of the player because Start already counted them in
        // m_FrontNum; Update corrects the mark once one drops below the player.
        sd.isFront = true;
        sd.AIType = omd.AIId;
        sd.m_Position = new Vector3(omd.xAxes, 360, 0);

        Singleton<GameLogical.GameEnitity.EnitityMgr>.GetInstance().CreateEnitity(EnitityType.ENITITY_TYPE_SHOOT, sd);
        return;
    }



}
