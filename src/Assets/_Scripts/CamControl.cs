using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CamControl : MonoBehaviour {

    public Text CamText;
    public float camSmoothing = 0.01f;
    float CamX;
    float CamY;
    Vector3 temp;

    void Update () {

		CamY = Input.GetAxis("LookX");
        CamX = Input.GetAxis("LookY");
        transform.localRotation = transform.localRotation * Quaternion.Euler(CamX, CamY, 0f);
        temp = transform.localRotation.eulerAngles;
        transform.localRotation = Quaternion.Euler(temp.x, temp.y, 0);
        if (Input.GetButtonDown("RStickPress"))
        {
            transform.localRotation = Quaternion.Euler(0, 0, 0);
            temp = new Vector3(0, 0, 0);
        }
        if (temp.x < 0.1 || temp.x > 359.9)
        { 
            transform.localRotation = Quaternion.Euler(0, temp.y, 0);
            temp.x = 0;
        }
        if (temp.y < 0.1 || temp.y > 359.9)
        {
            transform.localRotation = Quaternion.Euler(temp.x, 0, 0);
            temp.y = 0;
        }
        if (CamY == 0 && CamX == 0)
        {
            StartCoroutine(CamSmooth());
        }
    }
    private void LateUpdate()
    {
        CamText.text = "X = " + CamX + "\nY = " + CamY + "\n" + temp.x + "\n" + temp.y + "\n" + temp.z;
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
