using UnityEngine;

public class offsetBehaviour : MonoBehaviour {

	private Material currentMaterial;
	public float speed;
	private float offset;

	// Use this for initialization
	void Start () {
		currentMaterial = renderer.material;
	}

	// Update is called once per frame
	void Update () {
		//move a textura apenas quando o jogo nao esta pausado
		if (Time.timeScale > 0) {
			offset += 0.06f * Time.deltaTime;
			currentMaterial.SetTextureOffset ("_MainTex", new Vector2 (offset * speed, 0));
		}
	}
}
