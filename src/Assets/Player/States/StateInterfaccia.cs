/*
 * Declares a state contract with an update method and 2D trigger and collision enter/exit
 * callbacks.
 */
using UnityEngine;

namespace Assets.Player.States{
    public interface StateInterfaccia {
       
        void StateUpdate();
        void TriggerEnter(Collider2D col);
        void TriggerExit(Collider2D col);  
        void CollisionEnter(Collision2D col);
        void CollisionExit(Collision2D col);
    }
}
