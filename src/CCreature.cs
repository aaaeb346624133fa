/*
 * Contract for objects that are updated each frame, rendered, released and told of collisions.
 */
using UnityEngine;

public interface CCreature
{
    //可交付的接口
    void Update(float deltaTime);
    GameObject GetRenderObject();
    void Release();

    //碰撞处理
    void CollidorEvent(Transform me, Collider other);
}
