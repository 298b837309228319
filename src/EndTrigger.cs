/*
 * Activates appearingWall each time it is triggered and does nothing on exit.
 */
using UnityEngine;

public class EndTrigger:TriggerAbstract {
public GameObject appearingWall;
public Vector3 characterlast;
public Vector3 wallOffset;
public MainState system;
public override void TriggerEvent()
{
appearingWall.SetActive(true);
}

public override void ExitTriggerEvent()
{
}
}
