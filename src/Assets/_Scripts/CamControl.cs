/*
 * Rotates the object from two look axes each frame, removes any roll, snaps near-zero angles to
 * zero, and eases it back toward no rotation while both axes read zero. A stick press resets the
 * rotation at once, and LateUpdate prints the last inputs and angles to a UI text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CamControl : MonoBehaviour {

    public Text CamText;
    public float camSmoothing = 0.01f;
    float CamX;
    float CamY;
    Vector3 angles;

    void Update () {

		CamY = Input.GetAxis("LookX");
        CamX = Input.GetAxis("LookY");
        // Input is applied as a local delta on top of the current rotation; rebuilding from x and
        // y alone next drops the roll that combined pitch and yaw produce.
        transform.localRotation = transform.localRotation * Quaternion.Euler(CamX, CamY, 0f);
        angles = transform.localRotation.eulerAngles;
        transform.localRotation = Quaternion.Euler(angles.x, angles.y, 0);
        if (Input.GetButtonDown("RStickPress"))
        {
            transform.localRotation = Quaternion.Euler(0, 0, 0);
            angles = new Vector3(0, 0, 0);
        }
        if (angles.x < 0.1 || angles.x > 359.9)
        { 
            transform.localRotation = Quaternion.Euler(0, angles.y, 0);
            angles.x = 0;
        }
        if (angles.y < 0.1 || angles.y > 359.9)
        {
            transform.localRotation = Quaternion.Euler(angles.x, 0, 0);
            angles.y = 0;
        }
        if (CamY == 0 && CamX == 0)
        {
            StartCoroutine(CamSmooth());
        }
    }
    private void LateUpdate()
    {
        CamText.text = "X = " + CamX + "\nY = " + CamY + "\n" + angles.x + "\n" + angles.y + "\n" + angles.z;
    }
    IEnumerator CamSmooth()
    {
        if (CamY == 0 && CamX == 0)
        {
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.identity, camSmoothing * Time.deltaTime);
            yield return null;
        }
    }
}
