/*
 * Pulls the camera back as the player speeds up: windSpeed 3000 gives z = -5 - 1.5 = -6.5.
 */
using UnityEngine;

public class CamPosition : MonoBehaviour {

    public GameObject player;
    float speed;
    Vector3 position;

    void Update () {

        speed = player.GetComponent<movement>().windSpeed;
        position = transform.localPosition;
        position.z = -5f - speed / 2000;
        transform.localPosition = position;
    }
}
