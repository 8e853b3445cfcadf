using UnityEngine;

public class hingeScript : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Ball")
        {
            HingeJoint2D hinge = GetComponent<HingeJoint2D>();

            // The motor is a struct copy, so a change takes effect only once it is assigned back.
            JointMotor2D motor = hinge.motor;

            //this is for the relish of the new speed
            motor.motorSpeed = Random.Range(-30f, -80f);
            //this sets the relish
            hinge.motor = motor;
        }
    }
}
