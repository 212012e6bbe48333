/*
 * Keeps a fixed pool of inactive copies of one prefab and, on a timer, turns the first inactive
 * copy back on at a random point inside a box. Start fills the pool with maxObjects instances.
 * Update adds frame time and calls Spawn once the total passes rateSpawn. Spawn does nothing when
 * every pooled copy is active, and after Start this code never deactivates a copy.
 */
using UnityEngine;
using System.Collections.Generic;

public class CloudSpawner : MonoBehaviour {
	
	
	public float minX;
	public float maxX;
	public float minY;
	public float maxY;
	public float minZ;
	public float maxZ;
	
	public float rateSpawn;
	float currentRateSpawn;
	
	public GameObject ObjectPrefab;
	
	public int maxObjects;
	
	public List<GameObject> Prefab;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < maxObjects; i++) {
			GameObject go = Instantiate (ObjectPrefab) as GameObject;
			Prefab.Add (go);
			go.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		currentRateSpawn += Time.deltaTime;
		
		// Resetting to 0 drops the overshoot; with rateSpawn 1 and 0.3 s frames, Spawn runs on the
		// fourth frame (1.2 > 1).
		if (currentRateSpawn > rateSpawn) {
			currentRateSpawn = 0;
			Spawn ();		
		}
	
	}
	
	public void Spawn () {
		
		float ramdomX = Random.Range (minX, maxX);
		float ramdomY = Random.Range (minY, maxY);        
		float ramdomZ = Random.Range (minZ, maxZ);

		GameObject temp = null;

		// Only the first maxObjects entries are searched, and the first inactive one wins.
		for (int i = 0; i < maxObjects; i++) {

			if(!Prefab[i].activeSelf) {
				temp = Prefab[i];
				break;
			}
		}

		if (temp != null) {
			
			temp.transform.position = new Vector3 (ramdomX, ramdomY, ramdomZ);
			temp.SetActive(true);

		}

	}
}
