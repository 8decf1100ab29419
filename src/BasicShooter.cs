/*
 * Draws a crosshair at the screen centre and, on each left press read through ControlFreak2, locks
 * the cursor and casts a ray from the main camera through that centre, destroying the hit object
 * when its tag matches.
 */
using UnityEngine;
//VERY BASIC SHOOTER. CLICK ON ANY OBJECT WITH THE DESTROY TAG TO DESTROY IT.

[System.Serializable]
public class BasicShooter : MonoBehaviour {
	
	public Texture Crosshair;  
	
	public string DestroyObjectTag;
	
	public BasicShooter() {
		DestroyObjectTag = "Enemy";
	}
	
	public virtual void Start() {
	}
	
	public virtual void OnGUI() {
		// Centring example: a 1920-wide screen with a 64-wide texture gives x = 960 - 32 = 928.
		if (Crosshair) GUI.DrawTexture(new Rect(Screen.width / 2 - (Crosshair.width / 2), Screen.height / 2 - (Crosshair.height / 2), Crosshair.width, Crosshair.height), Crosshair);
	}
	
	public virtual void Update() {
		if (ControlFreak2.CF2Input.GetMouseButtonDown(0)) Shoot();
	}
	
	public virtual void Shoot() {
		ControlFreak2.CFScreen.lockCursor = true;
		Vector2 point = new Vector2(Screen.width / 2, Screen.height / 2);
		Ray ray = Camera.main.ScreenPointToRay(point);
		RaycastHit hit = new RaycastHit();
		// Only hits within 100 units count, and the collider's whole game object is destroyed.
		if (Physics.Raycast(ray, out hit, 100)) if (hit.collider.tag == DestroyObjectTag) Destroy(hit.collider.gameObject);
	}
	
	public virtual void Main() {
	}
}
