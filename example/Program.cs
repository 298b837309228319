/*
 * Reads input lines of six numbers (horizontal, vertical, mouse x, mouse y, button, frame count).
 * It plays each line and prints the player's position and camera facing, the game state, the item
 * flags, the door progress, World's up vector and the names of inactive objects.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

GameSpace.Start();
var state = GameObject.Find("System").GetComponent<MainState>();
var camera = state.character.GetComponent<CharacterInput>().CameraObject;
var door = GameObject.Find("Door").GetComponent<DoorEffect>();
string line;
while ((line = Console.ReadLine()) != null) {
    var values = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
    // Lines with fewer than six values are skipped and extra values are ignored. A non-numeric
    // token makes float.Parse throw.
    if (values.Length < 6) {
        continue;
    }
    // The button counts as pressed only when the fifth value is exactly 1.
    GameSpace.Play(values[0], values[1], values[2], values[3], values[4] == 1, values[5]);
    var hidden = Engine.objects.Where(o => !o.activeInHierarchy).Select(o => o.name);
    Console.WriteLine($"at {state.character.transform.position} facing {camera.transform.forward} {state.currentState} electric {state.electric} locket {state.locket} blanket {state.blanket} door {door.doorAccum} world up {state.worldHousing.transform.up} hidden: {string.Join(", ", hidden)}");
}
