/*
 * Runs the SaltoToCat state for the StateManager it is given. While parete is set, it holds the
 * vertical speed fixed. A jump press then launches away with the run direction reversed and hands
 * control to a fresh SaltoToCatState or to UscitaDaCatState, depending on uscita_cat. The
 * collision handlers set those flags.
 */
using System;
using UnityEngine;

namespace Assets.Player.States
{
    public class SaltoToCatState : StateInterfaccia
    {
        private StateManager manager;

        public SaltoToCatState(StateManager managerref)
        {
            manager = managerref;
            manager.animazioneManager.SetAnimation(manager.spritesSaltoToCat, false, 0.08f);
        }

        public void StateUpdate()
        {
            if (manager.parete)
            {
                // Runs on every fixed step while parete is true, replacing whatever vertical speed
                // gravity built up with a steady -2.
                manager.rigidbody2D.velocity = new Vector2(manager.rigidbody2D.velocity.x, -2);
            }

            if (manager.tasto_salta > 0 && manager.parete == true)
            {
                manager.tasto_salta = 0;
                manager.parete = false;
                manager.GetComponent<Gravita>().gravita = -170;
                manager.rigidbody2D.velocity = new Vector2(manager.rigidbody2D.velocity.x, 50);
                // Contact with parete left velocita at ±1, so +1 becomes -25, and -1 or 0 becomes
                // 25. parete is cleared first, so the exit handler sees ±25 and does not call
                // Morte.
                if (manager.velocita > 0)
                {
                    manager.velocita = -25;
                }
                else
                {
                    manager.velocita = 25;
                }
                if (!manager.uscita_cat)
                {
                    manager.SwitchState(new SaltoToCatState(manager));
                }
                else { manager.SwitchState(new UscitaDaCatState(manager)); }
            }
        }
        public void TriggerEnter(Collider2D col)
        {
        }
        public void TriggerExit(Collider2D col)
        {
        }
        public void CollisionEnter(Collision2D col)
        {
            // Any collision with a collider not named parete calls Morte, and terra is included in
            // that.
            if (!col.collider.name.Equals("parete")) { manager.Morte(); }
        }

        public void CollisionExit(Collision2D col)
        {
        }
    }
}
