/*
 * Turns a click or touch into a point on the ground and passes it to the right controller for the
 * current scene. While alive is set, each frame projects a new Fire2 press or touch onto a
 * horizontal plane through this object and stores the hit in clickPoint. newTouch then picks
 * handlers by sceneType. In the menu scene it offers the point to the menu selectors, the menu
 * blobs, the info box and the player, in that order. The clicked flag makes a held mouse button
 * count only once.
 */
using UnityEngine;

[System.Serializable]
public class clickControl : MonoBehaviour {
	private int isMobile = 0;
	public bool alive = false;
	
	private bool clicked = false;
	private Vector3 clickPoint = Vector3.zero;
	
	public int sceneType = 0;
	
	public void Awake() {
		clickPoint = Vector3.zero;
		// The mobile flag is read from the mainControl on the object tagged Main, so that object
		// must exist when this one wakes.
		isMobile = ((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).isMobile;
		isMobile = 0;
	}
	
	public void Update() {
		if (alive) updateTouch();
	}
	
	private void updateTouch() {
		// The plane faces up and passes through this object, so clickPoint always has this
		// object's y value.
		Plane playerPlane = new Plane(Vector3.up, transform.position);
		Ray ray = new Ray();
		float hitdist = 0f;
		
		if (isMobile > 0) {
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++) {
				ray = Camera.main.ScreenPointToRay(touches[i].position);
				
				if (playerPlane.Raycast(ray, out hitdist)){
					if (touches[i].phase == TouchPhase.Began) {
						clickPoint = ray.GetPoint(hitdist);
						newTouch();
					}
				}
			}
		} else {
			if (Input.GetButton("Fire2")) {
				// Acts only on the frame the button goes down; clicked stays true until release
				// resets it on the else branch.
				if (!clicked) {
					clicked = true;
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					if (playerPlane.Raycast(ray, out hitdist)) {
						clickPoint = ray.GetPoint(hitdist);
						newTouch();			
					}
				}
			} else {
				if (clicked) clicked = false;	
			}
		}
	}
	
	/// <summary>
	/// sceneType values 1, 2, 3, 4 and 10 have handlers; any other value ignores the click.
	/// </summary>
	private void newTouch() {
		if (sceneType == 1) {
			menuSelectCycle();
			touchMenuBlob();
			touchInfoBox();
			touchPlayer();	
		}
		
		if (sceneType == 2) ((titleControl)GetComponent(typeof(titleControl))).touched(clickPoint);
		if (sceneType == 3) ((introControl)GetComponent(typeof(introControl))).touched();
		if (sceneType == 4) ((introControl2)GetComponent(typeof(introControl2))).touched();
		
		if (sceneType == 10) {
			// Checks that creditsControl exists before calling it, while scene types 2 to 4 assume
			// their component is present.
			if (GetComponent(typeof(creditsControl))) ((creditsControl)GetComponent(typeof(creditsControl))).skipSceneClicked(clickPoint);
		}
	}
	
	/// <summary>
	/// Only blobs in state 0 respond. A box blob is hit inside a square of half-width
	/// collisionSize; any other blob is hit inside a circle of that radius. For example, with the
	/// blob at x 0, z 0, d 1 and a click at 0.8, 0.8, the box test hits, but the circle test misses
	/// because the distance is about 1.13. The loop keeps going after a hit, so overlapping blobs
	/// can all activate.
	/// </summary>
	private void touchMenuBlob() {
		GameObject[] menuBlobs = null;
		menuBlobs = GameObject.FindGameObjectsWithTag("menuBlob");
		
		float d, a, b, c;
		
		for (int i = 0, ilen = menuBlobs.Length; i < ilen; i++) {
			if (((menuBlobControl)menuBlobs[i].GetComponent(typeof(menuBlobControl))).stateCurrent == 0) {
				
				d = ((menuBlobControl)menuBlobs[i].GetComponent(typeof(menuBlobControl))).collisionSize;
				
				if (((menuBlobControl)menuBlobs[i].GetComponent(typeof(menuBlobControl))).collisionType == "box") {
					if (clickPoint.x >= (menuBlobs[i].transform.position.x-d)) {
						if (clickPoint.x <= (menuBlobs[i].transform.position.x+d)) {
							if (clickPoint.z >= (menuBlobs[i].transform.position.z-d)) {
								if (clickPoint.z <= (menuBlobs[i].transform.position.z+d)) {
									// Clearing alive stops all input here until another script
									// sets it again.
									alive = false;
									((menuBlobControl)menuBlobs[i].GetComponent(typeof(menuBlobControl))).activate(true);
								}
							}	
						}
					}
				} else {
					
					a = menuBlobs[i].transform.position.x - clickPoint.x;
					b = menuBlobs[i].transform.position.z - clickPoint.z;
					c = Mathf.Sqrt((a*a) + (b*b));
					if (c < d) {
						alive = false;
						((menuBlobControl)menuBlobs[i].GetComponent(typeof(menuBlobControl))).activate(true);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sends the last stored clickPoint to the oddityControl on every logo-tagged object.
	/// </summary>
	public virtual void touchLogo() {
		GameObject[] logos = null;
		logos = GameObject.FindGameObjectsWithTag("logo");
		
		for (int i = 0, ilen = logos.Length; i < ilen; i++) ((oddityControl)logos[i].GetComponent(typeof(oddityControl))).clicked(clickPoint);
	}
	
	private void menuSelectCycle() {
		GameObject[] menuSelects = null;
		menuSelects = GameObject.FindGameObjectsWithTag("menuSelect");
		
		for (int i = 0, ilen = menuSelects.Length; i < ilen; i++) ((menuSelectControl)menuSelects[i].GetComponent(typeof(menuSelectControl))).clicked(clickPoint);
	}
	
	private void touchInfoBox() {
		GameObject infoRef = GameObject.FindWithTag("infoBox");
		if (infoRef) ((infoBoxControl)infoRef.GetComponent(typeof(infoBoxControl))).clicked(clickPoint);
	}
	
	private void touchPlayer() {
		GameObject p = GameObject.FindWithTag("Player");
		if (p) {
			
			Vector3 p2 = p.transform.position;
			// Only the player's y is zeroed; clickPoint keeps this object's height, so any height
			// gap adds to the 1.68 distance.
			p2.y = 0;
			
			float dist = Vector3.Distance(p2, clickPoint);
			if (dist < 1.68f) ((menuControl)GetComponent(typeof(menuControl))).changeHat();	
		}
	}
	
	public void Main() {}
}
