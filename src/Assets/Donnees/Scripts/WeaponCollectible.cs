/*
 * Pickup that, when a player touches it, gives that player a fresh copy of mWeapon mounted at its
 * m_WeaponAttachement and then removes itself. Colliders without a Player are ignored.
 */
using UnityEngine;

public class WeaponCollectible : Collectible {

	public Weapon mWeapon;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {	
	}

	void OnTriggerEnter2D(Collider2D other) {
		Debug.Log ("enter weap collectible");
		Player player = other.GetComponent<Player>();
		if (player != null) {
			Debug.Log ("player detected");
			Weapon weapon = GameObject.Instantiate(mWeapon) as Weapon;
			player.mWeaponMan.setWeapon(weapon);
			weapon.transform.parent = player.m_WeaponAttachement;
			weapon.transform.localPosition = Vector3.zero;
            weapon.transform.localRotation = Quaternion.identity;

			Destroy(this.gameObject);
		}
	}
}
