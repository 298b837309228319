/*
 * Starts MainState's 180-degree world flip on each trigger and plays its sound only the first
 * time.
 */
using UnityEngine;

public class FlipWorld : TriggerAbstract {

public MainState worldState;
public AudioSource sound;
public bool soundPlayed = false;
public override void TriggerEvent()
{
worldState.StartRotate();
if (!soundPlayed) {
sound.Play();
soundPlayed = true;
}
}

public override void ExitTriggerEvent() {

}
}
