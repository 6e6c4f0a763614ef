/*
 * Runs the UscitaDaCat state: the constructor sets its sprites, nothing happens per step, and only
 * collisions act. terra switches to CorsaState and parete calls Morte.
 */
using UnityEngine;

namespace Assets.Player.States
{
    public class UscitaDaCatState : StateInterfaccia
    {
        private StateManager manager;

        public UscitaDaCatState(StateManager managerref)
        {
            manager = managerref;
            manager.animazioneManager.SetAnimation(manager.spritesUscitaCat, false, 0.08f);
        }

        public void StateUpdate()
        {
        }
        public void TriggerEnter(Collider2D col)
        {
        }
        public void TriggerExit(Collider2D col)
        {
        }
        public void CollisionEnter(Collision2D col)
        {
            if (col.collider.name == "terra")
            {
                // Other collider names are ignored here, though StateManager's own collision
                // handler still checks them after this call.
                manager.SwitchState(new CorsaState(manager));
            }
            if (col.collider.name == "parete")
            {
                manager.Morte();
            }
        }

        public void CollisionExit(Collision2D col)
        {
        }
    }
}
