/*
 * Pools rocks and reactivates them on a timer at random points in a box. Start can override the
 * inspector values, fills the pool, and sets the timer full so the first Update spawns at once.
 * When OverrideInspectorData is set, Update also retunes maxRocks and rateSpawn from the score on
 * every frame. Each activation increments the static PlayerBehaviour.rockAlive.
 */
using UnityEngine;
using System.Collections.Generic;
public class ObstacleSpawner : MonoBehaviour
{
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    public float minZ;
    public float maxZ;
    public float rateSpawn;
    float currentRateSpawn;
    // Prefab do objeto a ser criado
    public GameObject rockPrefab;
    public bool OverrideInspectorData;
    public int maxRocks;
    public List<GameObject> rock;
		
	void Start () {
		if (OverrideInspectorData) {
			maxRocks = 5;
			rateSpawn = 0.9f;
		}
		for (int i=0; i<maxRocks; i++ ){
			GameObject go = (GameObject) Instantiate(rockPrefab);
			rock.Add(go);
			go.SetActive(false);
		}
		currentRateSpawn = rateSpawn;
	}
	
	// Update is called once per frame
	void Update () {
		// Clears the kill flag every frame this object is active, so a true value set elsewhere
		// lasts only until the next Update here.
		PlayerBehaviour.killrocks = false;
		
		//spawna rocks no jogo
		currentRateSpawn += Time.deltaTime;
		if (currentRateSpawn > rateSpawn) {
			currentRateSpawn = 0;
			Spawn ();		
		}

		// Example: score 4 gives up to 3 searched rocks and one spawn every 0.3 s.
		if (OverrideInspectorData) {

			//muda a velocidade dependendo da pontuacao
			if(ScoreController.Score == 0) {
				maxRocks = 5;
				rateSpawn = 0.9f;
			}
			if(ScoreController.Score >= 1 && ScoreController.Score < 2) {
				maxRocks = 2;
				rateSpawn = 0.4f;
			}
			if(ScoreController.Score >= 2 && ScoreController.Score < 6) {
				maxRocks = 3;
				rateSpawn = 0.3f;
			}
			if(ScoreController.Score >= 6 && ScoreController.Score < 9) {
				maxRocks = 4;
				rateSpawn = 0.2f;
			}
			if(ScoreController.Score >= 10) {
				maxRocks = 5;
				rateSpawn = 0.2f;
			}

		}
	}
	void Spawn () {
			
			float ramdomX = Random.Range (minX, maxX);
			float ramdomY = Random.Range (minY, maxY);        
			float ramdomZ = Random.Range (minZ, maxZ);

			GameObject temp = null;
  
			// Spawn o objeto Inativo dentro do alcance maximo
			for (int i = 0; i < maxRocks; i++) {    
				// Lowering maxRocks narrows only this search; rocks already active at higher
				// indices stay active.
				if (!rock[i].activeSelf) {
					temp = rock[i];
					break;
				}
			}
		if (temp != null) {
			// This counter only grows here; PlayerBehaviour.Reset sets it back to 0.
			PlayerBehaviour.rockAlive ++;
			temp.transform.position = new Vector3 (ramdomX, ramdomY, ramdomZ);
			temp.SetActive (true);
		}
    }
}
