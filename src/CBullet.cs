using GameLogical.GameEnitity;
using GameLogical.GameEnitity.AI;
using UnityEngine;

/// <summary>
/// Bullet under its shooter's BulletList: it flies along m_data.direct and is released once it
/// leaves the play area.
/// </summary>
public class CBullet : CCreature
{
    public BulletData m_data;
    public StateMachine<CBullet> m_stateMachine;
    public GameObject m_object;

    public void Init(BulletData data)
    {
        m_data = data;
        // The caller attaches the scene object first.
        m_object = data.obj;
        m_stateMachine = new StateMachine<CBullet>(this);
        m_stateMachine.SetState(BulletMoveMoveState.getInstance());
    }

    public void Update(float deltaTime)
    {
        if (m_stateMachine != null)
        {
            m_stateMachine.Update(deltaTime);
        }
    }

    /// <summary>
    /// The play area is what the main camera shows.
    /// </summary>
    public bool IsInBackground()
    {
        Vector3 pos = m_object.transform.position - Camera.main.transform.position;
        float height = Camera.main.orthographicSize;
        float width = height * Screen.width / Screen.height;
        return pos.x >= -width && pos.x <= width && pos.y >= -height && pos.y <= height;
    }

    public void CollidorEvent(Transform me, Collider other)
    {
    }

    public void Release()
    {
        m_data = null;
        Singleton<EnitityMgr>.GetInstance().GetBulletList().Remove(this);
        Singleton<EnitityMgr>.GetInstance().GetCreateList().Remove(this);
        GameObject.Destroy(m_object);
    }

    public GameObject GetRenderObject()
    {
        return m_object;
    }

    public string id { get { return m_data.id; } }
    public float speed { get { return m_data.moveSpeed; } }
}
