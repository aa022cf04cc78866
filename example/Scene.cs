// Does what the Unity editor and the scene would: builds the objects, wires the scripts' fields and plays frames from gamepad input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    public GameObject player, mainCamera, generator;

    public Scene()
    {
        // GameObject's constructor adds each new object to the static Host.objects, so clearing
        // first keeps an earlier Scene's objects and coroutines out of this one. Each test builds
        // its own Scene in the same process.
        Host.Clear();
        player = new GameObject("Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<movement>().inputText = new Text();
        mainCamera = new GameObject("Main Camera");
        mainCamera.transform.parent = player.transform;
        mainCamera.AddComponent<CamControl>().CamText = new Text();
        mainCamera.AddComponent<CamPosition>().player = player;
        generator = new GameObject("Generator");
        var generation = generator.AddComponent<Generation>();
        generation.mesh = new[] { Prefab("Sphere"), Prefab("Cube") };
        generation.material = new Material();
        generation.objectsNumber = 10;
        generation.minScale = 1;
        generation.maxScale = 20;
        generation.maxSceneSize = 500;
    }

    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.AddComponent<Renderer>();
        return prefab;
    }

    /// <summary>
    /// The prefabs also sit in Host.objects, but their parent is null, so this filter leaves them
    /// out and counts only objects under the generator's transform.
    /// </summary>
    public GameObject[] Placed() => Host.objects.Where(o => o.transform.parent == generator.transform).ToArray();

    public string Play(string line)
    {
        // Every line starts from an empty table, so any axis or button the line does not name
        // reads 0 this frame. An empty line gives no pairs at all because of RemoveEmptyEntries.
        Input.values.Clear();
        foreach (var pair in line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
        {
            // Each token must be name=value; "Yaw=-1", for example, sets Yaw to -1. A later
            // duplicate name overwrites an earlier one, and the invariant culture parses "0.5" the
            // same way under any locale.
            Input.values[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
        }
        Host.Frame();
        return player.GetComponent<movement>().inputText.text + "\n" + mainCamera.GetComponent<CamControl>().CamText.text
            + "\nPlayer " + player.transform.localPosition + " " + player.transform.localRotation.eulerAngles + "\nCamera " + mainCamera.transform.localPosition + "\n";
    }

    static void Main()
    {
        var scene = new Scene();
        var frame = 0;
        for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            Console.WriteLine(scene.Play(line));
            // frame is 0 only for the first line, so the placed objects are printed once, right
            // after the first frame.
            if (frame++ == 0)
            {
                foreach (var placed in scene.Placed())
                {
                    Console.WriteLine(placed.name + " at " + placed.transform.localPosition + " scale " + placed.transform.localScale);
                }
            }
        }
    }
}
