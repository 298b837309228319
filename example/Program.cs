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
    var v = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
    if (v.Length < 6) {
        continue;
    }
    GameSpace.Play(v[0], v[1], v[2], v[3], v[4] == 1, v[5]);
    var hidden = Engine.objects.Where(o => !o.activeInHierarchy).Select(o => o.name);
    Console.WriteLine($"at {state.character.transform.position} facing {camera.transform.forward} {state.currentState} electric {state.electric} locket {state.locket} blanket {state.blanket} door {door.doorAccum} world up {state.worldHousing.transform.up} hidden: {string.Join(", ", hidden)}");
}
