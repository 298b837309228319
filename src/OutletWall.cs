/*
 * Reveals a wall on the first trigger. It then moves the wall along x to keep its starting x
 * offset from the character, but only while the character is further along x than it was at the
 * trigger.
 */
using UnityEngine;

public class OutletWall : TriggerAbstract {
public GameObject appearingWall;
public GameObject character;
public Vector3 characterlast;
public Vector3 wallOffset;
public MainState system;
public bool istriggered;
public override void TriggerEvent()
{
if (!istriggered) {
Debug.Log("outletAppeared");
appearingWall.SetActive(true);
istriggered = true;
wallOffset = appearingWall.transform.position - character.transform.position;
characterlast = character.transform.position;
}
}

public void Update() {
// Returning to CELL rearms the trigger so the wall can appear again.
if (system.currentState == MainState.RegionState.CELL) {
istriggered = false;
}
if (istriggered) {
if (character.transform.position.x > characterlast.x) {
appearingWall.transform.position = new Vector3(character.transform.position.x + wallOffset.x, appearingWall.transform.position.y, appearingWall.transform.position.z);
}
}
}


public override void ExitTriggerEvent()
{
}
}
