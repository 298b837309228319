/*
 * Reads mouse and keyboard axes each frame, turning the body left and right and tilting the camera
 * up and down within limits. It also stores a movement direction and strength, which FixedUpdate
 * turns into physics forces, so moveState, moveNormal and moveMagnitudeMerged pass input from
 * Update to the physics step. A camera raycast on layer 10 calls TriggerEvent on the
 * TriggerAbstract being looked at, and ExitTriggerEvent on the previous one, every frame. Physical
 * trigger overlaps call the same pair.
 */
using UnityEngine;

public class CharacterInput : MonoBehaviour
{
public MainState systemCtrl;
public bool groundedState;
public bool rotateState;
public bool vRotateState;
public bool moveState;

public float rotateMagnitude;
public float vRotateMagnitude;
public float rotationSpeed = 1;
public float vTrack;
public float moveMagnitudePrograde;
public float moveMagnitudeAnitnormal;
public Vector3 moveNormal;
public float moveMagnitudeMerged;
public float moveSpeed = 1;

public float vRotationOffset = 10;
public float vUpLimit = 30;
public float vDownLimit = 30;

public Vector2 lastMouse;
public Rigidbody rigidbodySelf;
void Start()
{
rigidbodySelf = gameObject.GetComponent<Rigidbody>();
Cursor.lockState = CursorLockMode.Locked;
}

public GameObject CameraObject;

// Update is called once per frame
void Update()
{
HandleRotation();
HandleMove();
Reticle();
}

public TriggerAbstract sightEvent;

protected void Reticle() {
// The previous target is exited and cleared before each new ray, so a target's TriggerEvent runs
// again every frame the ray keeps hitting it.
if(sightEvent != null) {
sightEvent.ExitTriggerEvent();
sightEvent = null;
}
RaycastHit hit;
// The bit mask selects only layer 10 (1 << 10 = 1024).
int layerMask = 1 << 10;
if (Physics.Raycast(CameraObject.transform.position, CameraObject.transform.forward, out hit, Mathf.Infinity,layerMask)) {
if(hit.transform != null) {
sightEvent = hit.transform.gameObject.GetComponent<TriggerAbstract>();
}
sightEvent.TriggerEvent();
}
}

public void OnTriggerEnter(Collider col) {
col.gameObject.GetComponent<TriggerAbstract>().TriggerEvent();
}

public void OnTriggerExit(Collider col) {
col.gameObject.GetComponent<TriggerAbstract>().ExitTriggerEvent();
}


protected void HandleRotation() {
vRotateMagnitude = 0f;
rotateMagnitude = 0f;
rotateState = false;
if (Input.GetAxis("Mouse X") != 0)
{
rotateMagnitude = Input.GetAxis("Mouse X");
rotateState = true;
}
if (Input.GetAxis("Mouse Y") != 0)
{
vRotateMagnitude = Input.GetAxis("Mouse Y");
vRotateState = true;
}

if (vRotateState) {
// The vertical angle is tracked in vTrack, and a step is applied only if the result stays strictly
// between -vDownLimit and vUpLimit. With the defaults, an input of 1 and a deltaTime of 0.02 give
// a 0.2-degree step, and a step is refused once it would reach 30.
if (vTrack + vRotateMagnitude * Time.deltaTime * rotationSpeed* vRotationOffset < vUpLimit && vTrack + vRotateMagnitude * Time.deltaTime * rotationSpeed* vRotationOffset > -vDownLimit) {
vTrack += vRotateMagnitude * Time.deltaTime * rotationSpeed* vRotationOffset;
CameraObject.transform.RotateAround(CameraObject.transform.position, CameraObject.transform.right, -vRotateMagnitude * Time.deltaTime * rotationSpeed * vRotationOffset);
}
}
if (rotateState) {
// Turning rotates the whole body about its own up axis at twice the rate used for tilting the
// camera.
transform.RotateAround(transform.position, transform.up, rotateMagnitude * 2 * rotationSpeed * Time.deltaTime * vRotationOffset);
}
}



protected void HandleMove() {
moveState = false;
moveMagnitudePrograde = 0;
moveMagnitudeAnitnormal = 0;
if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Horizontal") != 0)
{
moveMagnitudePrograde = Input.GetAxis("Vertical");
moveMagnitudeAnitnormal = Input.GetAxis("Horizontal");
// Direction and strength are kept apart, so input of 1 on both axes gives a unit diagonal
// direction with a strength of about 1.41.
moveNormal = (moveMagnitudePrograde * transform.forward + moveMagnitudeAnitnormal * transform.right).normalized;
moveMagnitudeMerged = (moveMagnitudePrograde * transform.forward + moveMagnitudeAnitnormal * transform.right).magnitude;
moveState = true;
}
}
public void FixedUpdate() {
// The ground layer follows MainState.invertState: layer 8 normally and layer 9 when it is true.
int systemLayer = 1 << 8;
if (systemCtrl.invertState) {
systemLayer = 1 << 9;
}
if (moveState) {
// A ray from half a unit below the centre, cast along the move direction and as long as the force
// strength, looks for ground ahead. On a hit, 1.5 times the up vector is added so the push can
// climb over it.
if (Physics.Raycast(transform.position - transform.up * 0.5f, moveNormal, moveMagnitudeMerged*moveSpeed, systemLayer)) {
rigidbodySelf.AddForce((moveNormal + transform.up * 1.5f) * moveMagnitudeMerged * moveSpeed);
}
else {
rigidbodySelf.AddForce(moveNormal  * moveMagnitudeMerged * moveSpeed);
}
}
}

}
