using UnityEngine;

// The start: does the engine's part for the game's scripts. Each line of standard input is a step:
// "x" runs one frame with XButton down; a whole number N runs N frames without it and then prints
// the screen.
Engine.sceneBuilder = Scenes.Build;
Engine.Load("MainMenu");

string line;

while ((line = System.Console.ReadLine()) != null)
{
    if (line.Trim() == "x")
    {
        Engine.Frame(Scenes.frameTime, "XButton");
    }
    else if (int.TryParse(line, out int frames))
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(Scenes.frameTime);
        }

        System.Console.WriteLine("== " + Application.loadedLevelName);

        foreach (Renderer r in Object.FindObjectsOfType<Renderer>())
        {
            if (r.enabled)
            {
                System.Console.WriteLine("   " + r.gameObject.name + " " + r.transform.position + " cell " + r.material.mainTextureOffset);
            }
        }
    }
}
