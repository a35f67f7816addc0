/*
 * Steers a 2D sprite toward the object tagged Player each frame by turning it smoothly toward the
 * target and moving it along its local up axis. Touching the player reports a death to the
 * GameController. Touching another Enemy-tagged collider adds deathValue to the score, spawns an
 * explosion tinted with this sprite's color and removes this enemy.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{

    [SerializeField]
    private float movementSpeed;
    [SerializeField]
    private float rotateSpeed;
    [SerializeField]
    private float rotationOffset = -90f;
    [SerializeField]
    private int deathValue = 1;

    [Header("Explosion")]
    [SerializeField]
    public GameObject explosionPrefab;
    
    [Header("Start Values")]
    [SerializeField]   
    private float minMovSpeed = 1f;
    [SerializeField]   
    private float maxMovSpeed = 2f;
    [SerializeField]   
    private float minRotSpeed = 1f;
    [SerializeField]  
    private float maxRotSpeed = 2f;
    private Transform target;

    void Start () {
		target = GameObject.FindGameObjectWithTag("Player").transform;
        // A zero maximum keeps the speed set in the Inspector instead of rolling one.
        if (maxMovSpeed != 0) {
            movementSpeed = Random.Range(minMovSpeed, maxMovSpeed);
        }
        if (maxRotSpeed != 0) {
            rotateSpeed = Random.Range(minRotSpeed, maxRotSpeed);
        }
    }
	
	void Update () {
        Vector3 vectorToTarget;
        vectorToTarget.x = target.position.x - transform.position.x;
        vectorToTarget.y = target.position.y - transform.position.y;
        // Example: a target offset by (-1, 1) gives 135°, so with the -90 offset the rotation
        // heads toward 45°.
        float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
        Quaternion q = Quaternion.Euler(new Vector3(0, 0, angle + rotationOffset));
        // Lerp clamps its factor at 1, so the turn eases in over frames and snaps only when
        // rotateSpeed·deltaTime reaches 1.
        transform.rotation = Quaternion.Lerp(transform.rotation, q, rotateSpeed * Time.deltaTime);
        // Translate defaults to local space, so the enemy moves the way it currently faces.
        transform.Translate(Vector3.up * movementSpeed * Time.deltaTime);
	}

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player") {
            GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().Death();
        }
        if (coll.tag == "Enemy") {
            GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().AddScore(deathValue);
            GameObject explosion = Instantiate(explosionPrefab, transform.position, Quaternion.identity);
            // The main module writes through to the particle system, so setting startColor on this
            // copy changes the explosion's color.
            var particleSettings = explosion.GetComponent<ParticleSystem>().main;
            particleSettings.startColor = GetComponent<SpriteRenderer>().color;
            Destroy(gameObject);
        }
    }

}
