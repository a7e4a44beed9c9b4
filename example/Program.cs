// The host program: loads the Main scene and plays it from typed commands, one a line.
// A button or toggle name clicks it; "AudioSlider N" drags the slider to N. Quit, or the end of input, ends it.
using UnityEngine;

var quit = false;
Application.quitting += () => { quit = true; };
var scene = new MainScene();
scene.Step(1f);
System.Console.Write(scene.Field() + scene.Status() + "\n");
string line;
while (!quit && (line = System.Console.ReadLine()) != null) {
    var words = line.Trim().Split(' ');
    if (words.Length == 2 && words[0] == "AudioSlider") {
        scene.Drag(words[0], float.Parse(words[1]));
    }
    else if (!scene.Click(words[0])) {
        System.Console.WriteLine("unknown: " + line);
        continue;
    }
    scene.Step(1f);
    System.Console.Write(scene.Field() + scene.Status() + "\n");
}
