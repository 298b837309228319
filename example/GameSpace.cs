/*
 * Builds the playable scene in code by creating named objects at world positions, wiring the game
 * scripts' fields to one another, and registering the builder as the scene "GameSpace". Place
 * creates an object, Box adds a sized collider on a layer, and Hidden creates an object switched
 * off. Start registers Build under the scene name before it creates the menu and calls StartGame.
 * Play writes one set of axis values and the button state into Input, then runs engine frames with
 * that input held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class GameSpace {
    static GameObject Place(string name, GameObject parent, float x, float y, float z) {
        var o = new GameObject(name);
        // A null parent leaves the object at the root. The position is assigned after the parent,
        // so x, y and z are world coordinates and the transform turns them into parent-local ones.
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static GameObject Box(string name, GameObject parent, float x, float y, float z, int layer, Vector3 size) {
        var o = Place(name, parent, x, y, z);
        o.layer = layer;
        var box = o.AddComponent<Collider>();
        box.size = size;
        // Layer 0 marks trigger volumes that the engine checks against the player. Pickups (layer
        // 10) and the step (layer 9) are solid boxes that raycasts can pick out by layer mask.
        box.isTrigger = layer == 0;
        return o;
    }

    static GameObject Hidden(string name, GameObject parent, float x, float y, float z) {
        var o = Place(name, parent, x, y, z);
        // Inactive objects, and their children, are skipped by GameObject.Find, by frame messages,
        // by trigger checks and by raycasts.
        o.SetActive(false);
        return o;
    }

    public static void Start() {
        SceneManager.scenes["GameSpace"] = Build;
        new GameObject("Menu").AddComponent<MainMenu>().StartGame();
    }

    public static void Play(float h, float v, float mouseX, float mouseY, bool button, float frames) {
        (Input.axes["Horizontal"], Input.axes["Vertical"], Input.axes["Mouse X"], Input.axes["Mouse Y"], Input.button) = (h, v, mouseX, mouseY, button);
        // The frame count is a float, so a fraction rounds up: 2.5 runs frames 0, 1 and 2. A value
        // of zero or less runs no frames.
        for (int i = 0; i < frames; i++) {
            Engine.Frame();
        }
    }

    public static void Build() {
        var cube = new Vector3(1, 1, 1);
        var world = Place("World", null, 0, 0, 0);
        var system = Place("System", null, 0, 0, 0).AddComponent<MainState>();
        var player = Place("Player", null, 0, 15, 0);
        var body = player.AddComponent<Rigidbody>();
        (body.mass, body.drag) = (0.1f, 10);
        player.AddComponent<Collider>().size = new Vector3(1, 2, 1);
        var input = player.AddComponent<CharacterInput>();
        (input.systemCtrl, input.moveSpeed, input.CameraObject) = (system, 5, Place("Camera", player, 0, 15.5f, 0));
        system.worldHousing = world;
        system.character = player;
        system.flipSpeed = 100;
        system.dissapearingWall = Place("BackWall", world, 0, 15, -5);
        system.outletWall = Hidden("OutletWall", world, -1, 15, -6.5f);
        system.shelf = Place("Shelf", world, -3, 14.5f, 0);
        system.dresser = Place("Dresser", world, 3, 14.5f, 0);

        var phone = Box("Phone", system.shelf, -2.5f, 15.5f, 0, 10, cube).AddComponent<ElectricPickup>();
        (phone.character, phone.system, phone.UIEffect, phone.sound) = (player, system, Hidden("PhoneHint", null, 0, 0, 0), phone.gameObject.AddComponent<AudioSource>());
        system.phoneS = phone.gameObject;
        var locket = Box("Locket", system.dresser, 2.5f, 15.5f, 0, 10, cube).AddComponent<LocketPickup>();
        (locket.character, locket.system, locket.UIEffect) = (player, system, Hidden("LocketHint", null, 0, 0, 0));
        system.locketS = locket.gameObject;
        var bed = Box("Bed", world, 0, 14.3f, 2.5f, 10, new Vector3(1.6f, 0.6f, 2)).AddComponent<RopePickup>();
        (bed.character, bed.system, bed.UIEffect) = (player, system, Hidden("BedHint", null, 0, 0, 0));
        system.bed = bed.gameObject;
        // The picture box is a child of Frame and sits 0.1 in front of it, so moving Frame carries
        // the clickable box with it.
        var picture = Box("Picture", Place("Frame", world, 0, 15.5f, -4.5f), 0, 15.5f, -4.4f, 10, new Vector3(1, 1, 0.2f)).AddComponent<PictureTrigger>();
        (picture.character, picture.system, picture.UIEffect, picture.sound) = (player, system, Hidden("PictureHint", null, 0, 0, 0), picture.gameObject.AddComponent<AudioSource>());
        var door = Box("Door", world, 0, 15.5f, 4.5f, 10, new Vector3(2, 3, 0.2f)).AddComponent<DoorEffect>();
        (door.character, door.system, door.UIEffect, door.sound) = (player, system, Hidden("DoorHint", null, 0, 0, 0), door.gameObject.AddComponent<AudioSource>());
        (door.doorObj, door.doorOpenSpeed, door.roomClear) = (Place("DoorPanel", world, 0, 15.5f, 4.5f), 100, new[] { system.bed, system.shelf, system.dresser });
        Box("Step", world, -4, 14.5f, 4, 9, cube);

        // The corridor triggers run along x at z -6.5, three units apart: outlet at 2, flip at 5,
        // fall at 8, end at 11 and reset at 14.
        var corridor = new Vector3(1, 4, 3);
        var backWall = Box("BackWallTrigger", world, 0, 15, -5, 0, new Vector3(4, 4, 1)).AddComponent<DoorWall>();
        (backWall.dissapearingWall, backWall.system) = (system.dissapearingWall, system);
        var outlet = Box("OutletTrigger", world, 2, 15, -6.5f, 0, corridor).AddComponent<OutletWall>();
        (outlet.appearingWall, outlet.character, outlet.system) = (system.outletWall, player, system);
        var flip = Box("FlipTrigger", world, 5, 15, -6.5f, 0, corridor).AddComponent<FlipWorld>();
        (flip.worldState, flip.sound) = (system, flip.gameObject.AddComponent<AudioSource>());
        Box("FallTrigger", world, 8, 15, -6.5f, 0, corridor).AddComponent<StartFall>().worldState = system;
        // The end and reset triggers and EndWall have no parent, so they keep their world place
        // when World is rotated. The earlier triggers are children of World and turn with it.
        Box("EndTrigger", null, 11, 15, -6.5f, 0, corridor).AddComponent<EndTrigger>().appearingWall = Hidden("EndWall", null, 15, 15, -6.5f);
        Box("ResetTrigger", null, 14, 15, -6.5f, 0, corridor).AddComponent<Reset>().worldState = system;
    }
}
