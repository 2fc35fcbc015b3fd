/*
 * Pushes the player's rigidbody toward a walk target on the x-z plane, which UpdateWalkingPosition
 * sets. It also adds mana over time and takes away coins when an enemy hits the player.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float playerSpeed;

    private Vector2 walkingPosition;

    private Rigidbody rb = null;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // The target starts at the current position, so the player stays still until the first
        // click.
        walkingPosition = new Vector2(transform.position.x, transform.position.z);
    }

    // Forces are added once per physics step, whatever the frame rate.
    void FixedUpdate()
    {
        Vector2 movement = new Vector2(walkingPosition.x - transform.position.x, walkingPosition.y - transform.position.z);

        if (movement != Vector2.zero)
        {
            float remainingDistance = movement.magnitude;
            movement /= remainingDistance;

            // Below one unit the force shrinks with the distance, so the push fades near the
            // target; at 0.25 units it is a quarter of playerSpeed.
            MovementHelper.Movement(rb, movement, playerSpeed * Mathf.Min(remainingDistance, 1f));
        }

        GameManager.Mana += Time.deltaTime * GameManager.ManaAmountPerSecond;
    }

    public void UpdateWalkingPosition(Vector3 position)
    {
        walkingPosition = new Vector2(position.x, position.z);
    }

    public void OnEnemyHit(Enemy enemy)
    {
        GameManager.CoinCount -= enemy.CoinLoss;
    }
}
