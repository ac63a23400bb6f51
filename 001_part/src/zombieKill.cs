/*
 * Removes this enemy when it hits an object tagged Player, Enemy or Tank outside layers 8, 11, 14
 * and 15. Player hits only count once Score.gameStarted is set. A player kill sends the
 * achievement message, adds value to the score and spawns bloodStain, while other kills spawn
 * bloodStain2. Both paths then call Zombie.Calculate(-1) and destroy the object.
 */
using System;
using UnityEngine;

[Serializable]
public class zombieKill : MonoBehaviour
{
	public GameObject bloodStain;

	public GameObject bloodStain2;

	public float particleHeight;

	public int particleRot;

	public int value;

	private bool player;

	public zombieKill()
	{
		particleHeight = 0.01f;
		particleRot = 90;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (!(!Score.gameStarted && collision.gameObject.tag == "Player") && collision.gameObject.layer != 8 && collision.gameObject.layer != 11 && collision.gameObject.layer != 14 && collision.gameObject.layer != 15 && (collision.gameObject.tag == "Player" || collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "Tank"))
		{
			if (collision.gameObject.tag == "Player")
			{
				// The flag is never cleared, which is harmless because Kill destroys this object.
				player = true;
			}
			Kill();
		}
	}

	public virtual void Kill()
	{
		if (player)
		{
			// DontRequireReceiver avoids an error when no component handles the message.
			gameObject.SendMessage("IncrementZombieAchievement", SendMessageOptions.DontRequireReceiver);
			Score.ZombieScore(value);
			if (bloodStain)
			{
				// The stain is placed at the fixed height particleHeight under the enemy, not at
				// its own y.
				Instantiate(bloodStain, new Vector3(transform.position.x, particleHeight, transform.position.z), Quaternion.Euler(particleRot, 0f, 0f));
			}
		}
		else if (bloodStain2)
		{
			Instantiate(bloodStain2, new Vector3(transform.position.x, particleHeight, transform.position.z), Quaternion.Euler(particleRot, 0f, 0f));
		}
		Zombie.Calculate(-1);
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
