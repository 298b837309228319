/*
 * Shows a prompt when it is targeted within range. Holding the mouse button in range sets the
 * locket flag and starts the parent object rising at a growing speed.
 */
using UnityEngine;

public class PictureTrigger : TriggerAbstract {
public GameObject character;
public MainState system;
public GameObject UIEffect;
public float distanceThreshold = 2f;
public bool isTriggered;
public AudioSource sound;
public bool soundPlayed = false;
public float accelerationAccum = 0;
public override void TriggerEvent() {

if (Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold) {
UIEffect.SetActive(true);
}

if (Input.GetMouseButton(0) && Vector3.Distance(character.transform.position, transform.position) <= distanceThreshold) {
isTriggered = true;
system.locket = true;
}

}

public void Update() {
if (isTriggered) {
accelerationAccum += Time.deltaTime;
// The rising speed is ten times the elapsed seconds, so the parent climbs ten units per second
// after one second and twenty after two.
transform.parent.position += new Vector3(0, accelerationAccum * 10,0) * Time.deltaTime;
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
