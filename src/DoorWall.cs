/*
 * Hides a wall when triggered, but only while the region state is BACKWALL. Leaving does nothing.
 */
using UnityEngine;

public class DoorWall : TriggerAbstract {
public GameObject dissapearingWall;
public GameObject dissapearingWallB;
public GameObject dissapearingWallC;
public MainState system;
public override void TriggerEvent() {
if (system.currentState == MainState.RegionState.BACKWALL) {
dissapearingWall.SetActive(false);
}
}

public override void ExitTriggerEvent() {

}

}
