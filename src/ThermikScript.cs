/*
 * Applies upward lift to the wing's rigidbody on every physics step that a collider stays inside
 * this trigger, whichever collider it is. Ridge lift is a constant ThermalStrength.
 */
using UnityEngine;

public class ThermikScript : MonoBehaviour
{

    public bool IsRidge = false;
    public float ThermalStrength = 0;
    public GameObject Wing_Center_GO;
    private float ThermalDamp;
    private Rigidbody Wing_Center_RigidBody;

    // Use this for initialization
    void Start()
    {
        Wing_Center_RigidBody = Wing_Center_GO.GetComponent<Rigidbody>();
    }

    void OnTriggerStay(Collider col)
    {
        if (IsRidge == true) // Ridgelift
        {
            Wing_Center_RigidBody.AddForce(Vector3.up * ThermalStrength);
        }
        else // Thermal
        {
            // Thermal lift weakens with horizontal distance on the x-z plane from the thermal's
            // centre. For example, strength 10 at 40 m loses 2 and pushes with 8, reaches zero at
            // 200 m and turns downward beyond that.
            Vector2 Glider2d = new Vector2(Wing_Center_GO.transform.position.x, Wing_Center_GO.transform.position.z);
            Vector2 Thermik2d = new Vector2(this.transform.position.x, this.transform.position.z);
            float distance = Vector2.Distance(Glider2d, Thermik2d);

            ThermalDamp = distance * 0.05f;
            Wing_Center_RigidBody.AddForce(Vector3.up * (ThermalStrength - ThermalDamp));

        }
    }
}
