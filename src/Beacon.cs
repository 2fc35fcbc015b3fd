/*
 * Moves this marker to where a click of any mouse button meets the ground plane y = 0, and sends
 * that point to the player as its walk target.
 */
using UnityEngine;

public class Beacon : MonoBehaviour, MouseSubscriber
{
    public PlayerController player;

    private Vector3 oldPosition = Vector3.zero;

    public void OnClick(Vector2 mousePosition, EMouseButton buttonType)
    {
        Ray ray = Camera.main.ScreenPointToRay(mousePosition);
        float distance = -ray.origin.y;
        // The ray reaches y = 0 at t = -origin.y / direction.y; an origin at y 10 with direction y
        // -0.5 gives t = 20.
        Vector3 position = ray.origin + ray.direction * (distance / ray.direction.y);

        // Only hits less than 5 units from the origin on both x and z are accepted.
        if (oldPosition != position && Mathf.Abs(position.x) < 5f && Mathf.Abs(position.z) < 5f)
        {
            transform.position = position;
            player.UpdateWalkingPosition(position);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        InputManager.Subscribe(this);
    }

    void OnDestroy()
    {
        InputManager.Unsubscribe(this);
    }
}
