/*
 * Pushes the wing's rigidbody with a constant wind force on every physics step. The direction is
 * -forward turned WindDirection degrees around the vertical axis.
 */
using UnityEngine;

public class WindScript : MonoBehaviour
{

    public GameObject Wing_Center_GO;
    public float WindSpeed;
    public float WindDirection;
    private Rigidbody Wing_Center_RigidBody;

    private Vector3 WindDirectionV3 = -Vector3.forward;

    public void SetWindSpeed(float wind)
    {
        WindSpeed = wind;
    }

    public void SetWindDirection(float direction)
    {
        WindDirection = direction;
    }


    // Use this for initialization
    void Start()
    {
        Wing_Center_RigidBody = Wing_Center_GO.GetComponent<Rigidbody>();
        // Computed only once, so SetWindDirection has no effect after Start. SetWindSpeed takes
        // effect on the next step. For example, 90 degrees turns (0,0,-1) into (-1,0,0).
        WindDirectionV3 = Quaternion.AngleAxis(WindDirection, Vector3.up) * WindDirectionV3;
    }

    void FixedUpdate()
    {
        Wing_Center_RigidBody.AddForce(WindDirectionV3 * WindSpeed * 3);

    }
}
