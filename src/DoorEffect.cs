/*
 * A door that shows a prompt while it is targeted within reach. On a click in reach it starts
 * opening if the electric, locket and blanket flags in MainState are all set. Otherwise it plays a
 * sound and sets the region to BACKWALL, first hiding the roomClear objects if the region was
 * CELL.
 */
using UnityEngine;

public class DoorEffect : TriggerAbstract {
public GameObject dissapearingWall;
public GameObject[] roomClear;
public GameObject character;
public MainState system;
public GameObject UIEffect;
public float distanceThreshold = 2f;

public bool doorOpening = false;
public GameObject doorObj;
public float doorAccum = 0;
public float doorOpenSpeed = 1f;
public AudioSource sound;
public override void TriggerEvent() {

if (Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold) {
UIEffect.SetActive(true);
}
if (Input.GetMouseButtonDown(0) && Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold) {


if (system.electric && system.locket && system.blanket) {
doorOpening = true;
} else {

sound.Play();
if (system.currentState == MainState.RegionState.CELL) {
for (int i = 0; i < roomClear.Length; i++) {
roomClear[i].SetActive(false);
}
}

system.currentState = MainState.RegionState.BACKWALL;
}
}
}

public void Update() {
if (doorOpening) {
if (doorAccum < 90) {
doorAccum += doorOpenSpeed * Time.deltaTime;
// The door turns about a pivot four units along its negative right axis, and keeps turning until
// doorAccum reaches 90. The final step can go slightly past 90.
doorObj.transform.RotateAround(doorObj.transform.position + doorObj.transform.right * -4, doorObj.transform.up, doorOpenSpeed * Time.deltaTime);
}
}
}

public override void ExitTriggerEvent() {
UIEffect.SetActive(false);
}

}
