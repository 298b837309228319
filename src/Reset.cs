/*
 * Calls MainState.Reset on each trigger, restoring the world and the region.
 */
using UnityEngine;

public class Reset : TriggerAbstract
{
    public MainState worldState;
    public override void TriggerEvent()
    {
        worldState.Reset();
    }

    public override void ExitTriggerEvent()
    {

    }

}
