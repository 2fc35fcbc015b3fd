/*
 * Chases the player across the ground plane each physics step and, when it touches the player,
 * reports the hit and destroys itself.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private  Rigidbody rb;
    public float enemySpeed = 10f;
    public int CoinLoss = 10;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        var playerPosition = GameManager.Player.transform.position;
        // Only x and z are compared, so height differences never change the chase direction.
        var movement = new Vector2(playerPosition.x - transform.position.x, playerPosition.z - transform.position.z);

        if(movement != Vector2.zero)
        {
            var distance = movement.magnitude;
            movement /= distance;
            // Speed scales down within one unit of the player: with enemySpeed 10 and distance
            // 0.5, the speed passed is 5.
            MovementHelper.Movement(rb, movement, enemySpeed * Mathf.Min(distance, 1f));
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        var player = collision.gameObject.GetComponent<PlayerController>();
        if(player != null)
        {
            player.OnEnemyHit(this);
            Destroy(gameObject);
        }
    }
}
