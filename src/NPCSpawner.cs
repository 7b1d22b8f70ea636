/*
 * Spawns a crow at this object's position every two seconds of level time, and destroys any crow
 * that is tapped, leaving an explosion in its place.
 */
using System;
using UnityEngine;

[Serializable]
public class NPCSpawner: MonoBehaviour
{
		
	public GameObject objectToSpawn;
	private float spawnInterval = 2;
	private float incStep = 0;
	
	public GameObject explosionFx;
	public virtual void Update () {
				
		// incStep holds the last spawn time, so spawns fire once level time passes 2, 4, 6 and so
		// on, at most one per frame.
		if (!(Time.timeSinceLevelLoad <= spawnInterval + incStep)){
			
			incStep = incStep + spawnInterval;
			GameObject g = (GameObject)GameObject.Instantiate (objectToSpawn, gameObject.transform.position, Quaternion.Euler (0, 180, 0));
			// Later checks on the name depend on this exact string.
			g.name = "NPC-Crow";
		}
		touchManager();
	}
	
	
	 public virtual void touchManager (){
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hitInfo;
			hitInfo = new RaycastHit ();
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hitInfo)) {
				
				string objectHitName = hitInfo.transform.gameObject.name;
				switch (objectHitName) {

					case "NPC-Crow":
				
						{
							print ("Touch On CROW");

							GameObject g = (GameObject)GameObject.Instantiate (explosionFx, hitInfo.transform.position, Quaternion.Euler (0, 180, 0));
							Destroy(hitInfo.transform.gameObject); 
						}
						break;

				}
			}
		}
	}
}
