/*
 * Keeps every live entity of a fight: one player, bullets, shooting enemies and props. Init must
 * run first, because it creates the lists that CreateEnitity, Update and the lookups use.
 * CreateEnitity builds each entity from a prefab fetched by name through resourcesMgr, places it
 * under the UI root (bullets go under their shooter), wraps it in the matching class, and adds it
 * to the all-entities list and its type list. Update, gated by SetAIState, ticks every entity each
 * frame and releases any that fall below a local y of -600. DestroyEnitityAll empties the lists
 * when the scene changes.
 */
using UnityEngine;
using System.Collections.Generic;
using GameEvent;
using System;
using GameLogical;
using GameLogical.GameEnitity;

/// <summary>
/// 实体管理器（负责allEnitity角色.使用前必须Init）
/// </summary>
namespace GameLogical.GameEnitity
{
    class EnitityMgr : Singleton<EnitityMgr>, IEvent
    {
        /// <summary>
        /// Every entity made by CreateEnitity, the player included; Update walks this list.
        /// </summary>
        private List<CCreature> m_allEnitityList;                  // 所有实体列表
        /// <summary>
        /// Replaced by each new player; the player is in no type list.
        /// </summary>
        private CPlayer m_player;                                  // 玩家实体
        private List<CCreature> m_itemList;                        // 道具实体队列
        private List<CBullet> m_bulletList;                        // 子弹实体队列
        /// <summary>
        /// Holds the CShoot entities; PlayerShootState reads it to pick its targets.
        /// </summary>
        private List<CShoot> m_shootList;                          // monster实体队列
        private List<CProp> m_propList;                           //道具列表
        private CCreature m_curCreature;                           // 当前选中的角色  

        /// <summary>
        /// Gates Update: while it is false, which is the default, no entity is updated.
        /// </summary>
        private bool isFighting;

        public void SetAIState(bool isFight)
        {
            this.isFighting = isFight;
        }
        public bool GetAIState()
        {
            return isFighting;
        }

        //--------------------------------------------
        //名称：GetPlayer
        //功能：获取玩家实体
        //--------------------------------------------
        public CPlayer GetPlayer()
        {
            return m_player;
        }

        //--------------------------------------------
        //名称：GetBulletList
        //功能：获取子弹队列实体
        //--------------------------------------------
        public List<CBullet> GetBulletList()
        {
            return m_bulletList;
        }

        //--------------------------------------------
        //名称：GetCreateList
        //功能：获取所有角色列表
        //--------------------------------------------
        public List<CCreature> GetCreateList()
        {
            return m_allEnitityList;
        }

        //--------------------------------------------
        //名称：GetShootyList
        //功能：获取怪物列表
        //--------------------------------------------
        public List<CShoot> GetShootyList()
        {
            // List is a reference type, so callers get the manager's own list, and any change they
            // make is seen here.
            return m_shootList;
        }

        public int shootNum
        {
            get
            {
                return m_shootList.Count;
            }
        }
           

        //--------------------------------------------
        //名称：GetPropsList
        //功能：获取道具列表
        //--------------------------------------------
        public List<CProp> GetPropsList()
        {
            return m_propList;
        }

        //--------------------------------------------
        //名称：Init
        //功能：初始化
        //--------------------------------------------
        public void Init()
        {
            // Calling Init again replaces the lists and drops the old entries without releasing
            // them.
            m_allEnitityList = new List<CCreature>();
            m_itemList = new List<CCreature>();
            m_bulletList = new List<CBullet>();
            m_shootList = new List<CShoot>();
            m_propList = new List<CProp>();
        }

        //--------------------------------------------
        //名称：CreateEnitity
        //功能：实体工厂(提供实体对象的创建功能)
        //--------------------------------------------
        public CCreature CreateEnitity(EnitityType type, object data)
        {
            // Stays null for a type not handled below, in which case nothing is registered.
            CCreature creature = null;

            // 依据不同逻辑类型调用不同类创建

            switch (type)
            {
                // data must be the class matching type; any other object makes the cast
                // throw InvalidCastException.
                case EnitityType.ENITITY_TYPE_PLAYER:
                    // The cast throws InvalidCastException when data is not a PlayerData, before
                    // anything is added.
                    CPlayer player = CreatePlayer((PlayerData)data);
                    m_allEnitityList.Add(player);
                    m_player = player;
                    creature = player;
                    break;
                case EnitityType.ENITITY_TYPE_BULLET:
                    CBullet bullet = CreateBullet((BulletData)data);
					m_allEnitityList.Add(bullet);
					m_bulletList.Add(bullet);
                    creature = bullet;
                    break;
                case EnitityType.ENITITY_TYPE_SHOOT:
                    CShoot monster = CreateShoot((ShootData)data);
                    m_allEnitityList.Add(monster);
                    creature = monster;
					m_shootList.Add(monster);
                    break;
                // Items are created as CProp and go to m_propList.
                case EnitityType.ENITITY_TYPE_ITEM: 
					CProp prop = CreateProp((PropData)data);
					m_allEnitityList.Add(prop);
					creature = prop;
					m_propList.Add(prop);
					break;
            }

            return creature;
        }

        //--------------------------------------------
        //名称：DestroyEnitity
        //功能：实体摧毁工厂
        //--------------------------------------------
        public void DestroyEnitity(CCreature creature)
        {
           // Only the render object is destroyed; the entity stays in every list.
           UnityEngine.Object.Destroy(creature.GetRenderObject());
        }

        //--------------------------------------------
        //名称：DestroyEnitityAll
        //功能：清除所有实体（场景切换）
        //--------------------------------------------
        public void DestroyEnitityAll()
        {
            // Only references are cleared here; no render object is destroyed.
            m_player = null;

            m_itemList.Clear();
            m_bulletList.Clear();
            m_shootList.Clear();
            m_propList.Clear();

            m_curCreature = null;
            m_allEnitityList.Clear();
            // Unloads assets that nothing references any more, then forces a garbage collection.
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }

        //--------------------------------------------
        //名称：DestroyAllBullet
        //功能：清除所有地方子弹（怪物死亡）
        //--------------------------------------------
        public void DestroyAllBullet()
        {
            // Calls Release on each bullet in order and leaves the list as it is.
            for (int i = 0; i < m_bulletList.Count; ++i)
            {
                m_bulletList[i].Release();
            }
        }

        public void DestroyAll()
        {
            // Walking from the end keeps the indexes still to visit valid, even if a Release
            // removes its entity from this list.
            for (int i = m_allEnitityList.Count - 1; i >= 0; --i)
            {
                m_allEnitityList[i].Release();
            }
        }


        //--------------------------------------------
        //名称：Update
        //功能：更新Enitity
        //--------------------------------------------
        public void Update(float deltaTime)
        {
            // Returns at once until SetAIState(true) and Init have both run.
            if (isFighting == false || m_allEnitityList == null)
                return;

            for (int i = 0; i < m_allEnitityList.Count; ++i)
            {
                m_allEnitityList[i].Update(deltaTime);              
                // Count is read again after the entity's Update, so that if the list shrank during
                // the call, the index is not used past its end.
                if (i < m_allEnitityList.Count) { 
                    // An entity at local y -601 is released; one at exactly -600 is not.
                    if(m_allEnitityList[i].GetRenderObject().transform.localPosition.y < -600)
                        m_allEnitityList[i].Release();
                    
                }
            }
        }

        public void OnMessage(GameEvent.EventMessageBase message)
        {

        }

        //--------------------------------------------
        //名称：CreatePlayer
        //功能：创建玩家
        //--------------------------------------------
        protected CPlayer CreatePlayer(PlayerData data)
        {
            GameObject obj = resourcesMgr.GetInstance().GetGameObject("GragonBoat");
            GameObject nObj = UnityEngine.GameObject.Instantiate(obj);
            // With boatId 3, the body sprite is "dragons3" and the head sprite is "tap3".
            nObj.transform.FindChild("body").GetComponent<UISprite>().spriteName = "dragons" + GameDateMgr.GetInstance().boatId;
            nObj.transform.FindChild("head").GetComponent<UISprite>().spriteName = "tap" + GameDateMgr.GetInstance().boatId;

            // The parent is set before localPosition, so srcPos (by default (0, -188, 0)) is
            // applied in UIParent's space.
            nObj.transform.parent = UIManager.GetInstance().UIParent;

            nObj.transform.localPosition = data.srcPos;
            nObj.transform.localScale = data.srcScale;

            // data.obj must be set before Init, which copies it into m_object.
            data.obj = nObj;
            CPlayer creature = new CPlayer();
            creature.Init(data);

            return creature;
        }

        //--------------------------------------------
        //名称：CreateBullet
        //功能：创建子弹
        //--------------------------------------------
        protected CBullet CreateBullet(BulletData data)
        {
            GameObject obj = resourcesMgr.GetInstance().GetGameObject("Bullet");
            GameObject nObj = UnityEngine.GameObject.Instantiate(obj);

            // Bullets become children of the shooter's "BulletList" child, found by name, but are
            // placed with a world position.
            nObj.transform.parent = data.m_Shoot.GetRenderObject().transform.FindChild("BulletList");
            nObj.transform.position = data.srcPos;

            nObj.transform.localScale = data.srcScale;
            // The bullet takes the local rotation of the shooter's "Gun" child, so it faces where
            // the gun points.
            nObj.transform.localRotation = data.m_Shoot.m_object.transform.FindChild("Gun").localRotation;
            nObj.name = data.id;

            data.obj = nObj;
            CBullet creature = new CBullet();
            creature.Init(data);

            // Each new bullet puts the shoot clip on the main camera's AudioSource and plays it,
            // replacing whatever that source held.
            AudioClip shootMuisc = Resources.Load("Music/Shoot") as AudioClip;
            AudioSource source = Camera.main.GetComponent<AudioSource>();
            source.clip = shootMuisc;
            source.Play();

            return creature;
        }

        //--------------------------------------------
        //名称：CreateShoot
        //功能：创建怪物
        //--------------------------------------------
        protected CShoot CreateShoot(ShootData data)
        {
            GameObject obj = resourcesMgr.GetInstance().GetGameObject("Monster");
            GameObject nObj = UnityEngine.GameObject.Instantiate(obj);

            nObj.transform.parent = UIManager.GetInstance().UIParent;
            nObj.transform.localPosition = data.m_Position;
            // Shooting enemies are scaled to 0.7 and given no rotation.
            nObj.transform.localScale = Vector3.one * 0.7f;
            nObj.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));

            data.obj = nObj;
            CShoot creature = new CShoot();
            creature.Init(data);

            return creature;
        }


        //--------------------------------------------
        //名称：CreateProp
        //功能：创建道具
        //--------------------------------------------
        protected CProp CreateProp(PropData data)
        {
            // The prefab name is "Prop" followed by the type number, so type 2 loads "Prop2".
            GameObject obj = resourcesMgr.GetInstance().GetGameObject("Prop" + data.m_Type);
            GameObject nObj = UnityEngine.GameObject.Instantiate(obj);

			nObj.transform.parent = UIManager.GetInstance().UIParent;
			nObj.transform.localScale = Vector3.one;
            nObj.transform.localPosition = data.m_Position;

            // Unlike the other factories, a prop's data.obj receives the Transform rather than the
            // GameObject.
            data.obj = nObj.transform;
            CProp creature = new CProp();
            creature.Init(data);

            return creature;
        }

        //--------------------------------------------
        //名称：GetCreateByID
        //功能：使用ID获取实体
        //--------------------------------------------
        public CBullet GetBulletByID(string id)
        {
            // Linear search that returns the first bullet whose id matches, or null when none
            // does.
            for (int i = 0; i < m_bulletList.Count; i++)
            {
                if (m_bulletList[i].id == id)
                {
                    return m_bulletList[i];
                }
            }
            return null;
        }

        public CShoot GetShootByID(string id)
        {
            for (int i = 0; i < m_shootList.Count; i++)
            {
                if (m_shootList[i].id == id)
                {
                    return m_shootList[i];
                }
            }
            return null;
        }

        public CProp GetPropByID(string id)
        {
            for (int i = 0; i < m_propList.Count; i++)
            {
                if (m_propList[i].id == id)
                {
                    return m_propList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Searches bullets first, then shooting enemies; props and the player are not searched, so
        /// their ids give null.
        /// </summary>
        public CCreature GetCreateByID(string id)
        {
            CCreature creature = GetBulletByID(id);
            if (creature == null)
            {
                creature = GetShootByID(id);
            }
			return creature;
        }

        //--------------------------------------------
        //名称：PlayerMove
        //功能：玩家移动
        //--------------------------------------------
        public void PlayerMove(Vector2 v)
        {
        }
    }

}
