/*
 * A pickup that shows a prompt when it is targeted within distanceThreshold. On a click in range
 * it hides itself, sets MainState.electric and plays its sound.
 */
using UnityEngine;

public class ElectricPickup : TriggerAbstract {
public GameObject character;
public MainState system;
public GameObject UIEffect;
public float distanceThreshold = 2f;
public bool isTriggered;
public AudioSource sound;
public bool soundPlayed = false;
public override void TriggerEvent() {



if (Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold) {
UIEffect.SetActive(true);
}
if (Input.GetMouseButtonDown(0) && Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold) {
gameObject.SetActive(false);
Debug.Log("electric pickup sound");
system.electric = true;
// soundPlayed is never cleared here, so the sound plays only once for the life of this component.
if (!soundPlayed) {
sound.Play();
soundPlayed = true;
}

}




}

public override void ExitTriggerEvent() {
UIEffect.SetActive(false);
}

}
