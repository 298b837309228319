/*
 * Starts MainState's 90-degree world rotation about the character's position on each trigger.
 */
using UnityEngine;

public class StartFall : TriggerAbstract
{
    public MainState worldState;
    public override void TriggerEvent()
    {
        worldState.StartRotateB();
    }

    public override void ExitTriggerEvent()
    {

    }

}
