/*
 * Blinks its renderer under S8Data.MainUI: Count rises by 30 per second and toggles the renderer
 * each time it reaches 3, about every 0.1 s. Once WinBlueBoxClear is 1, it destroys its material
 * instance and itself.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Ani_RollBox")]
public class Ani_RollBox : MonoBehaviour {
	public float Count;
	public int ShowOrNo;
	
	// Use this for initialization
	void Start () {
		gameObject.transform.parent = S8Data.MainUI.transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (S8Data.WinBlueBoxClear == 1){
			Destroy(GetComponent<Renderer>().material);
			Destroy(this.gameObject);
		}
		if (Count >= 3) {
			Count -= 3;
			if (ShowOrNo == 0){
				GetComponent<Renderer>().enabled = false;
				ShowOrNo = 1;
			}else{
				GetComponent<Renderer>().enabled = true;
				ShowOrNo = 0;
			}
		}else{
			Count += 30 * Time.deltaTime;
		}
	}
}
