/*
 * Turns stick input into movement and facing. update, each frame, reads the left stick as the move
 * direction and turns the model toward the right stick; forceZero clears the move input.
 * applyMotion, each physics step, eases velocity toward Velocity along the normalized input.
 */
using UnityEngine;


[System.Serializable]
public class PlayerMovment
{
    // Champs public
    public Vector3 VelocityIwa;

	public float Velocity = 5.0f;
	
	public float Damping = 0.8f;
	public float AngularVelocity = 15.0f;

	private Vector2 mCurrentInputDir;
	private Vector3 mFacingDir;
	private Vector3 mDestFacingDir;

	// Champs privés
	private Player mAttachedPlayer;

	public float GetMovingAmplitude()
	{
		return Mathf.Abs(VelocityIwa.x+VelocityIwa.y+VelocityIwa.z);
	}
	
	public bool GetLookingLeft()
	{
		return mDestFacingDir.x < 0;
	}
	
	public void init(Player player)
	{
		mAttachedPlayer = player;
	}

	public void update(bool forceZero, Transform modelTr)
	{
		if(!forceZero)
		{
			mCurrentInputDir.y = Input.GetAxis("p"+mAttachedPlayer.GetID()+"V");
			mCurrentInputDir.x = Input.GetAxis("p"+mAttachedPlayer.GetID()+"H");

			mFacingDir.y = Input.GetAxis("p" + mAttachedPlayer.GetID() + "VR");
            mFacingDir.x = Input.GetAxis("p" + mAttachedPlayer.GetID() + "HR");
			mFacingDir.z = 0.0f;
			// Right-stick readings shorter than 0.05 are ignored, so the facing holds when the
			// stick is released.
			if(mFacingDir.sqrMagnitude > 0.05 * 0.05)
			{
				mDestFacingDir = mFacingDir.normalized;
			}

			modelTr.up = Vector3.Lerp(modelTr.up,mDestFacingDir, AngularVelocity * Time.deltaTime);
		}
		else
		{
			mCurrentInputDir = Vector3.zero;
		}
	}


	public void applyMotion(Rigidbody2D body)
	{
		// The factor scales with the physics step. At 0.02 s and Damping 0.8 it is 0.96, so each
		// step closes 96% of the gap.
		float damping = Damping * 60.0f * Time.fixedDeltaTime;
		VelocityIwa = body.velocity;
		
		VelocityIwa.x = Mathf.Lerp(VelocityIwa.x, Velocity * mCurrentInputDir.normalized.x, damping);
		VelocityIwa.y = Mathf.Lerp(VelocityIwa.y, Velocity * mCurrentInputDir.normalized.y, damping);
		body.velocity = VelocityIwa;
		
	}

}
