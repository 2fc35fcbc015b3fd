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
        var p = GameManager.Player.transform.position;
        var v = new Vector2(p.x - transform.position.x, p.z - transform.position.z);

        // Zero offset would make the division below divide by zero.
        if(v != Vector2.zero)
        {
            var m = v.magnitude;
            v /= m;
            // Within one unit, speed shrinks with distance: 0.5 units away gives 5 instead of 10.
            MovementHelper.Movement(rb, v, enemySpeed * Mathf.Min(m, 1f));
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
