using UnityEngine;

//This script is for different movement based on
//axis.
class MovementHelper
{

    public static void Movement(Rigidbody rigid, Vector2 direction, float speed)
    {
        // Maps the 2D direction onto the ground plane, with y becoming z. Normalizing makes speed
        // alone set the force.
        Vector2 force = direction.normalized * speed;
        rigid.AddForce(new Vector3(force.x, 0, force.y));
    }
    public static void Movement(Rigidbody rigid, Vector3 direction, float speed)
    {
        rigid.AddForce(direction.normalized * speed);
    }
}
