/*
 * Fills the scene with objectsNumber random copies of the mesh prefabs inside a cube of half-width
 * maxSceneSize, gives each the shared material, and parents it under this object.
 */
using UnityEngine;

public class Generation : MonoBehaviour {

    public GameObject[] mesh;
    public Material material;
    public int objectsNumber;
    public float maxScale;
    public float minScale;
    public float maxSceneSize;
    Vector3 spawnPosition;
    Quaternion spawnRotation = Quaternion.identity;
    int index;
    int objectCount;
    GameObject newObject;
    Renderer rend;
    float sphereRand;

    void Update () {

        // objectCount only grows, so this loop creates every object during the first Update and
        // later frames do nothing.
        while (objectCount < objectsNumber)
        {
            index = Random.Range(0, mesh.Length);
            spawnPosition = new Vector3(Random.Range(-maxSceneSize, maxSceneSize), Random.Range(-maxSceneSize, maxSceneSize), Random.Range(-maxSceneSize, maxSceneSize));
            newObject = Instantiate(mesh[index], spawnPosition, spawnRotation);
            // Unity names instances after the prefab plus "(Clone)", so spheres get one random
            // uniform scale, cubes get a separate random scale per axis, and any other prefab
            // keeps its own scale.
            if (newObject.name == "Sphere(Clone)")
            {
                sphereRand = Random.Range(minScale, maxScale);
                newObject.transform.localScale = new Vector3(sphereRand, sphereRand, sphereRand);
            }
            if (newObject.name == "Cube(Clone)")
            {
                newObject.transform.localScale = new Vector3(Random.Range(minScale, maxScale), Random.Range(minScale, maxScale), Random.Range(minScale, maxScale));
            }
            rend = newObject.GetComponent<Renderer>();
            rend.material = material;
            newObject.transform.parent = gameObject.transform;
            objectCount++;
        }
    }
}
