/*
 * Each physics step drives the bullet at mVelocity along its up axis, which Bullet.init aims along
 * the firing direction.
 */
using UnityEngine;

public class BaseBullet : Bullet 
{
	private Rigidbody2D body;

	// Méthodes

	private void Start()
	{
		body = GetComponent<Rigidbody2D>();
	}

	private void Update()
	{

	}

	private void FixedUpdate()
	{
		Vector3 velocity = body.velocity;
		
		velocity.x = mVelocity * transform.up.x;
		velocity.y = mVelocity * transform.up.y;
		velocity.z = 0.0f;
		body.velocity = velocity;
	}
}
