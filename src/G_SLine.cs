/*
 * Blinks its renderer: Count rises by 100 per second and toggles it each time it reaches 9, about
 * every 0.09 s, while PicNumber steps through 0 to 7. The material instance and the object are
 * destroyed once the play flow is Roll_RunIng or ExitS8Game.
 */
using UnityEngine;

[AddComponentMenu("Scripts/G_SLine")]
public class G_SLine : MonoBehaviour {
	public Texture2D[] textures;
	public float Count;
	public int PicNumber;
	public bool  Isshow;
	
	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().material.mainTexture = textures[0];  
	}
	
	// Update is called once per frame
	void Update () {
		if (S8Fruit_Play.PlayFlow_A == "Roll_RunIng" || S8Fruit_Play.PlayFlow_A == "ExitS8Game"){
			Destroy(GetComponent<Renderer>().material);
			Destroy(this.gameObject);
		}
		if (Count >= 9) {
			Count -= 9;
			PicNumber += 1;
			if (PicNumber >= 8) PicNumber = 0;
			Isshow = !Isshow;
			GetComponent<Renderer>().enabled = Isshow;
		}else{
			Count += 100 * Time.deltaTime;
		}
		
	}
}
