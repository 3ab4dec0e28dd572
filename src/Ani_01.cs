using UnityEngine;

[AddComponentMenu("Scripts/Ani_01")]
public class Ani_01 : MonoBehaviour {
	public GameObject[] MyAni;
	public RuntimeAnimatorController Myanim; 
	
	// Use this for initialization
	void Start () {
		// Only the first nine entries of MyAni get the controller; the array must hold at least
		// nine or this throws.
		for (int i=0; i<9; i++) {
			Animator rend;
			rend = MyAni[i].GetComponent<Animator>();
			rend.runtimeAnimatorController = Myanim;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The whole object goes once the shared clear flag reaches 1.
		if (S8Data.WinBlueBoxClear == 1) Destroy(this.gameObject);
	}
}
