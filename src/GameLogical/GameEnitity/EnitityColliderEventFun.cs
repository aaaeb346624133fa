/*
 * MonoBehaviour that marks a trigger collider with an AreaType; both of its trigger handlers are
 * empty.
 */
using UnityEngine;

namespace GameLogical.GameEnitity {
    public class EnitityColliderEventFun : MonoBehaviour {

        public AreaType type;

        private void OnTriggerEnter(Collider collision) {

        }

        private void OnTriggerExit(Collider collision) {

        }
    }
}
