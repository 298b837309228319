/*
 * Holds the shared game state: the current region, the item flags read by the door and by Reset,
 * and two timed rotations of worldHousing. StartRotate and StartRotateB store the character's
 * position as the pivot and set a flag. Update then turns the world a little each frame until the
 * matching total reaches 180 or 90 degrees. Start records the initial placement of the world and
 * the outlet wall so that Reset can restore both and send the character back.
 */
using UnityEngine;

public class MainState : MonoBehaviour {
public enum RegionState { CELL, BACKWALL, CORRIDOR, WATER, INVERT, WATER_CORRIDOR,FALL,SPIN }
public RegionState currentState;
public bool objectExit;
public bool electric;
public bool phone;
public bool locket;
public bool blanket;

public GameObject worldHousing;

public bool rotating = false;
public float roatateAccum = 0;

public bool rotatingB = false;
public float roatateBAccum = 0;
public Transform pointAxis;

public float flipSpeed = 1f;
public float flipSpeedB = 60f;
public GameObject character;
public Vector3 characterInit;
public Vector3 rotateRef;
public Vector3 rotateRefB;

public Vector3 worldInitPosition;
public Quaternion worldInitRotation;

public GameObject dissapearingWall;

public GameObject outletWall;
public Vector3 outletWallPos;

public GameObject bed;
public GameObject dresser;
public GameObject shelf;
public GameObject phoneS;
public GameObject locketS;
/// <summary>
/// Sets which ground layer CharacterInput raycasts against: layer 9 while true, layer 8 otherwise.
/// </summary>
public bool invertState = true;

// Start is called before the first frame update
public void Start() {
characterInit = new Vector3(0, 15, 0);
outletWallPos = outletWall.transform.position;
worldInitPosition = worldHousing.transform.position;
worldInitRotation = worldHousing.transform.rotation;
}

// Update is called once per frame
public void Update() {
if (rotating) {
// With flipSpeed 1 the world turns one degree per second, so the half turn takes about three
// minutes. The check comes before the step, so the last frame can carry the total slightly past
// 180.
if (roatateAccum >= 180) {
rotating = false;
} else {
roatateAccum += Time.deltaTime * flipSpeed;
worldHousing.transform.RotateAround(rotateRef, transform.right, Time.deltaTime * flipSpeed);
}
}
if (rotatingB) {
if (roatateBAccum >= 90f) {
rotatingB = false;
} else {
roatateBAccum += Time.deltaTime * flipSpeedB;
worldHousing.transform.RotateAround(rotateRefB, transform.forward, Time.deltaTime * -flipSpeedB);
}
}
}

public void StartRotate() {
rotateRef = character.transform.position;
rotating = true;
}

public void StartRotateB() {
rotateRefB = character.transform.position;
rotatingB = true;
}


public void Reset() {
character.transform.position = characterInit;
rotating = false;
rotatingB = false;
roatateBAccum = 0;
roatateAccum = 0;

worldHousing.transform.position = worldInitPosition;
worldHousing.transform.rotation = worldInitRotation;

outletWall.transform.position = outletWallPos;

dissapearingWall.SetActive(true);
outletWall.SetActive(false);

// Furniture and item objects are restored only for flags that are still false, so collected items
// stay gone. The bed, shelf, dresser and phoneS are each null-checked before use.
if (!blanket && bed != null) {
bed.SetActive(true);
}
if (!electric && shelf != null) {
shelf.SetActive(true);
}
if (!locket && dresser != null) {
dresser.SetActive(true);
locketS.SetActive(true);
}
if (!electric && phoneS != null) {
phoneS.SetActive(true);
}

currentState = RegionState.CELL;

}

}
