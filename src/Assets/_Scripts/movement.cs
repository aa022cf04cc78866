/*
 * Flies a rigidbody: the pitch and yaw axes become torques, a forward force of windSpeed pushes
 * it, and random turbulence jostles it. Speed rises while the pitch angle sits on one side of
 * level and falls twice as fast on the other. LateUpdate counters input past pitch and roll
 * limits, and small coroutine steps ease pitch and roll back toward level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class movement : MonoBehaviour {

    Rigidbody rb;

    public float turnSpeed = 50f;
    public float windSpeed = 3000;
    public float speedPitchChange = 10f;
    public float selfRightingForce = 0.005f;
    public float turbulenceRange = 100f;

    public Text inputText;

    public bool invertPitch;

    float pitch;
    float yaw;
    float roll;
    float inversionY;
    float inversionZ;
    float currentPitch;
    float currentYaw;
    float currentRoll;
    Vector3 angles;
    Vector3 turbulence;
    Quaternion zeroZ;
    Quaternion zeroX;
	
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

	void Update () {

        pitch = Input.GetAxis("Pitch");
        yaw = Input.GetAxis("Yaw");


        // With invertPitch off, the axis is negated before it becomes torque.
        if (invertPitch)
        {
            inversionY = 1f;
        }
        else
        {
            inversionY = -1f;
        }

        rb.AddTorque(pitch * inversionY * turnSpeed, 0, 0);
		rb.AddTorque(0, yaw * turnSpeed, 0);

        angles = transform.localRotation.eulerAngles;

        currentPitch = angles.x;
        currentRoll = angles.z;

        // eulerAngles.x runs from 0 to 360, so 5..180 and 180..355 are the two sides of level with
        // a 5-degree dead zone; at the defaults, speed gains 10 or loses 20 per frame.
        if (currentPitch > 5 && currentPitch < 180)
        {
            windSpeed = windSpeed + speedPitchChange;
        }

        if (currentPitch < 355 && currentPitch >180)
        {
            windSpeed = windSpeed - speedPitchChange*2;
        }
          
        // Clamped to 0..10000, which also keeps the camera offset in CamPosition between -5 and
        // -10.
        windSpeed = Mathf.Clamp(windSpeed, 0, 10000);
        rb.AddForce(transform.forward * windSpeed);

        turbulence = new Vector3(Random.Range(-turbulenceRange, turbulenceRange), Random.Range(-turbulenceRange, turbulenceRange), Random.Range(-turbulenceRange, turbulenceRange));
        rb.AddForce(turbulence);

        // Angles within 0.1 degrees of level are snapped to exactly zero.
        if (angles.x < 0.1 || angles.x > 359.9)
        {
            transform.localRotation = Quaternion.Euler(0, angles.y, angles.z);
            angles.x = 0;
        }
        if (angles.z < 0.1 || angles.z > 359.9)
        {
            transform.localRotation = Quaternion.Euler(angles.x, angles.y, 0);
            angles.z = 0;
        }

        if(currentRoll != 0)
        {
            StartCoroutine(RollSmooth());
        }


        if (pitch == 0)
        {
            StartCoroutine(PitchSmooth());
        }
    }
    private void LateUpdate()
    {
        // Past 45 degrees, the opposing torque is four times the input torque added in Update, so
        // held input nets three times its torque in the reverse direction.
        if(currentPitch > 45 && currentPitch < 180)
        {
            rb.AddTorque(-pitch*4f * inversionY * turnSpeed, 0, 0);
            Debug.Log("Reduce Pitch");
        }
        if (currentPitch < 315 && currentPitch > 180)
        {
            rb.AddTorque(-pitch * 4f * inversionY * turnSpeed, 0, 0);
            Debug.Log("Increase Pitch");
        }
        if (currentRoll >20 && currentRoll < 180)
        {
            rb.AddTorque(0,0, -yaw * 4f * turnSpeed);
            Debug.Log("Stop Roll");
        }
        if(currentRoll < 340 && currentRoll > 180)
        {
            rb.AddTorque(0,0, -yaw * 4f * turnSpeed);
            Debug.Log("Stop Roll");
        }
        inputText.text = "Inputs\nPitch = " + pitch + "\nYaw = " + yaw + "\nRoll = " + roll + "\n\nPitch = " + currentPitch + "\nRoll = " + currentRoll + "\nSpeed = " + windSpeed;   
    }
    /// <summary>
    /// Each call makes a single Lerp step toward zero pitch with t = selfRightingForce * deltaTime,
    /// about 0.005 * 0.016 = 0.00008 at 60 fps; Update starts a new one every frame without pitch
    /// input.
    /// </summary>
    IEnumerator PitchSmooth()
        {
            if (pitch == 0)
            {
                zeroX = Quaternion.Euler(0, angles.y, angles.z);
                transform.localRotation = Quaternion.Lerp(transform.localRotation, zeroX, selfRightingForce * Time.deltaTime);
                yield return null;
            }
        }

    IEnumerator RollSmooth()
    {
        if(currentRoll != 0)
        {
            zeroZ = Quaternion.Euler(angles.x, angles.y, 0);
            transform.localRotation = Quaternion.Lerp(transform.localRotation, zeroZ, selfRightingForce * Time.deltaTime);
            yield return null;
        }
    }
}
