/*
 * Shows a prompt when it is targeted within distanceThreshold. On a click in range it hides itself
 * and sets MainState.locket, which the door and Reset both check.
 */
using UnityEngine;

public class LocketPickup : TriggerAbstract {
public GameObject character;
public MainState system;
public GameObject UIEffect;
public float distanceThreshold = 2f;
public bool isTriggered;
public override void TriggerEvent() {

if (Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold) {
UIEffect.SetActive(true);
}
if (Input.GetMouseButtonDown(0) && Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold) {
gameObject.SetActive(false);
Debug.Log("locket pickup sound");
system.locket = true;
}


}

public override void ExitTriggerEvent() {
UIEffect.SetActive(false);
}

}
