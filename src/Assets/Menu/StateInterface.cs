/*
 * Declares one parameterless StateUpdate method for menu state types to implement.
 */
using UnityEngine;

namespace Assets.Menu {
    public interface StateInterface {
        void StateUpdate();
    }
}
