/*
 * Drives a swimming rigidbody from cross-platform input every frame. Inputs reads the steer and
 * accel axes, switches speed between its base and boosted values on SwimFaster, fires the child
 * weapon on Shoot, tilts a child model into turns, and applies force and torque. Physics callbacks
 * feed back into this: entering Water restores the speeds and turns gravity off, contact with
 * layer 0 zeroes pitch input through isGround, and staying in a layer-0 trigger shows a popup for
 * two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class SharkController : MonoBehaviour
{

    public float speed = 20f;
    public float turnspeed = 20f;
    public float steerslide = 10f;
    public float jumpDistance = 300f;
    public float swimSpeed = 200f;

    Rigidbody rbdy;
    Animator anim;
    HWRWeaponSystem.WeaponLauncher Weapon;
    public GameObject child;
    public float steerInput;
    public float accelInput;
    /// <summary>
    /// Base values captured in Start, so a boost or any other change can be put back later.
    /// </summary>
    float temp_speed,temp_swim_speed;
    public bool isWater;
    bool isGround;

    internal float _steerInput;
    internal float _accelInput;

    public float maxTime;
    float temp_Time;
    public GameObject Popup;

    // Start is called before the first frame update
    void Start()
    {
        rbdy = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        Weapon = transform.GetChild(1).GetComponent<HWRWeaponSystem.WeaponLauncher>();
        // The boosted speed is the base plus the bonus: with the defaults, 20 + 200 = 220.
        swimSpeed = speed + swimSpeed;
        temp_speed = speed;
        temp_swim_speed = swimSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        Inputs();
        rbdy.AddRelativeForce(Vector3.forward, ForceMode.Force);
    }

    void FixedUpdate()
    {
        // Cleared on every physics step; OnCollisionStay sets it again only while layer-0 contact
        // lasts, so Inputs sees true only during that contact.
        isGround = false;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Water")
        {
            speed = temp_speed;
            swimSpeed = temp_swim_speed;
            rbdy.useGravity = false;
            isWater = true;
        }
    }

    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.layer == 0)
        {
            // This counts calls, not seconds: with maxTime 3, the popup appears after 100 stay
            // calls, and then the count restarts.
            temp_Time += 0.03f;
            if (temp_Time >= maxTime)
            {
                StartCoroutine(PopupDelay());
                temp_Time = 0;
            }
        }
    }

    IEnumerator PopupDelay()
    {
        Popup.SetActive(true);
        yield return new WaitForSeconds(2f);
        Popup.SetActive(false);
    }

    private void OnCollisionStay(Collision col)
    {
        if (col.gameObject.layer == 0)
        {
            accelInput = 0;
            isGround = true;
        }
    }

    private void OnTriggerExit(Collider col)
    {
    }
    void Inputs()
    {
        steerInput = CrossPlatformInputManager.GetAxis("Horizontal");
        accelInput = isGround ? 0 : CrossPlatformInputManager.GetAxis("Vertical");

        if (CrossPlatformInputManager.GetButtonDown("SwimFaster"))
        {
            anim.Play("Swim");
            speed = swimSpeed;
        }

        if (CrossPlatformInputManager.GetButtonUp("SwimFaster"))
        {
            anim.Play("Idle");
            speed = temp_speed;
        }

        if (CrossPlatformInputManager.GetButton("Shoot"))
        {
            Weapon.Shoot();
        }

        rbdy.drag = 0.8f;
        // Eases the spin toward zero by a deltaTime fraction each frame.
        rbdy.angularVelocity = Vector3.Lerp(rbdy.angularVelocity, Vector3.zero, Time.deltaTime);
        Vector3 rotation = new Vector3(child.transform.localRotation.x, child.transform.localRotation.y, -30);
        // Full right steer tilts the child -30 degrees on z; half steer gives -15.
        rotation *= steerInput;
        child.transform.localRotation = Quaternion.Slerp(child.transform.localRotation, Quaternion.Euler(rotation), 10f * Time.deltaTime);

        // Adds a sideways slide to the forward thrust: full steer with steerslide 10 pushes 20
        // sideways while speed pushes forward.
        rbdy.AddRelativeForce(steerInput * steerslide * 2f, 0f, speed, ForceMode.Force);
        rbdy.AddRelativeTorque(accelInput * turnspeed, steerInput * turnspeed, 0f);
    }
}
