/*
 * Declares a camera state contract with one parameterless StateUpdate method.
 */
using UnityEngine;

namespace Assets.Script.CameraScript
{
    public interface CameraState
    {
       void StateUpdate();

    }
}
