/*
 * Runs one enemy ship or planet. SetType picks its sprite frame and hit points, and Start also
 * applies them. SetPath gives it impulse-driven motion. Update records its velocity, makes
 * satellites fire, and hands off-screen ships to LevelManager. Bullet collisions cost life, and at
 * zero the ship scores, plays its death sound and is destroyed through LevelManager; planets also
 * drop a power-up and remove their GUI marker.
 */
using UnityEngine;

public class EnemyShip : MonoBehaviour {

	public bool isActive;
	public ShipType shipType;
	public ParticleSystem destroyParticleEffect;
	public PowerUp powerUpPrefab;
	/// <summary>
	/// Last velocity seen while active, put back on a bullet hit so the impact does not change the
	/// ship's course.
	/// </summary>
	public Vector3 storedVelocity;
	Transform guiPlanet;
	float shootTimer;
	public Transform enemBullet;
	public int life = 1;
	
	public AudioClip deathSound;
	
	void Start(){
		SetAnim();
		// Planets move at half of whatever velocity the body has when Start runs.
		if (shipType == ShipType.planet_blue || shipType == ShipType.planet_green || shipType == ShipType.planet_red) {
			rigidbody.velocity = rigidbody.velocity/2;
		}

	}
	
	void Update(){
		if(isActive)
			storedVelocity = rigidbody.velocity;
		if (isActive && shipType == ShipType.satellite) {
			shootTimer += Time.deltaTime;
			// Fires about every 0.8 s; resetting to 0 drops any overshoot beyond 0.8.
			if(shootTimer > 0.8f){
				Instantiate(enemBullet, transform.position + Vector3.left*5, Quaternion.identity);
				shootTimer = 0;
			}
		}

		if(isActive){
			// Ships leave at the top, bottom or left edge only (|y| > 130 or x < -160), since
			// every path pushes them left.
			if(Mathf.Abs(transform.position.y) > 130 || transform.position.x < -160){
				LevelManager.manager.DestroyShip (this, null);
			}
		}
	}
	
	
	void OnCollisionEnter(Collision collision){
		foreach(ContactPoint contact in collision.contacts){
			if(contact.otherCollider.CompareTag("Bullet")){
				Debug.Log ("collsion");
				LevelManager.manager.DestroyBullet(contact.otherCollider.gameObject.GetComponent<Bullet>());
				rigidbody.velocity = storedVelocity;
				life--;
				if(life <= 0){
					// guiPlanet is set only by SetAnim's planet cases, so planets need SetAnim to
					// have run first; Start does this.
					if(shipType == ShipType.planet_blue || shipType == ShipType.planet_green || shipType == ShipType.planet_red){
						Instantiate(powerUpPrefab, transform.position, Quaternion.identity);
						Destroy(guiPlanet.gameObject);
						LevelManager.manager.destroyedPlanetsCounter ++;
						Scores.AddPlanet();
					}else{
						Scores.AddShip ();
					}
					AS.me.Play (deathSound);
					LevelManager.manager.DestroyShip(this, destroyParticleEffect);
				}
				// One bullet counts once, however many contact points it has.
				break;
			}
		}
	}
	
	/// <summary>
	/// Impulses add mass-scaled velocity on top of the current one; for example, down_fast adds 160
	/// left and 45 down.
	/// </summary>
	public void SetPath(enemyShipPaths esp, int sign){
		switch (esp) {
		case enemyShipPaths.horizontal:
			rigidbody.AddForce(Vector3.left * 90, ForceMode.Impulse); 
			break;
		case enemyShipPaths.horizontal_fast:
			rigidbody.AddForce(Vector3.left * 160, ForceMode.Impulse); 
			break;
		case enemyShipPaths.down:
			rigidbody.AddForce(Vector3.down * 18, ForceMode.Impulse); 
			rigidbody.AddForce(Vector3.left * 90, ForceMode.Impulse); 
			break;
		case enemyShipPaths.up:
			rigidbody.AddForce(Vector3.up * 18, ForceMode.Impulse); 
			rigidbody.AddForce(Vector3.left * 90, ForceMode.Impulse); 
			break;
		case enemyShipPaths.down_fast:
			rigidbody.AddForce(Vector3.down * 45, ForceMode.Impulse); 
			rigidbody.AddForce(Vector3.left * 160, ForceMode.Impulse); 
			break;
		case enemyShipPaths.up_fast:
			rigidbody.AddForce(Vector3.up * 45, ForceMode.Impulse); 
			rigidbody.AddForce(Vector3.left * 160, ForceMode.Impulse); 
			break;
		}
	}
	
	public void SetType(ShipType st){
		shipType = st;
		SetAnim ();
	}
	
	
	/// <summary>
	/// Only planet types overwrite life (red 4, blue 12, green 30); others keep their current
	/// value, 1 by default.
	/// </summary>
	public void SetAnim(){
		UVAnimation anim = GetComponent<UVAnimation>();
		switch (shipType) {
		case ShipType.satellite:
			anim.SetAnimation(new Vector2(0, 0.125f+0.125f/8), new Vector2(1/8f,1/8f),0.015625f,4,true,false, 0.2f, "Ship");
			break;
		case ShipType.planet_red:
			life = 4;
			anim.SetAnimation(new Vector2(0, 0.25f+0.125f/4f), new Vector2(1/8f,1/8f),0.015625f,0,false,false, 0.2f, "Ship");
			guiPlanet = LevelManager.manager.transform.FindChild("GUIPlanetsR");
			break;
		case ShipType.planet_blue:
			life = 12;
			anim.SetAnimation(new Vector2(1/8f+0.125f/8, 0.25f+0.125f/4f), new Vector2(1/8f,1/8f),0.015625f,0,false,false, 0.2f, "Ship");
			guiPlanet = LevelManager.manager.transform.FindChild("GUIPlanetsB");
			break;
		case ShipType.planet_green:
			life = 30;
			anim.SetAnimation(new Vector2(1/4f+0.125f/4f, 0.25f+0.125f/4f), new Vector2(1/8f,1/8f),0.015625f,0,false,false, 0.2f, "Ship");
			guiPlanet = LevelManager.manager.transform.FindChild("GUIPlanetsG");
			break;
		default:
			break;
		}
	}
}
