using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Scripts/Ani_TopLight")]
public class Ani_TopLight : MonoBehaviour {
	public Image Img_Light;
	public Sprite[] Spr_Light;
	public int showinx = 1;
	private float NowTimer; 	//現在時間
	// Use this for initialization
	void Start () {
		Img_Light.sprite = Spr_Light[0];
		DelayTime_Zero();
	}

	//建立計時器「_time」秒 真 倒數完畢 or 假 未到
	public bool DelayTime_Chk(float _time){
		if (Time.time>NowTimer + _time) return true;
		return false;
	}

	// 計時器歸零
	public void DelayTime_Zero(){
		NowTimer = Time.time;
	}

	// Update is called once per frame
	void Update () {
		// Mode 0 holds the idle frame; mode 1 cycles frames 1 and 2 every 0.2 s, so Spr_Light
		// needs at least three sprites.
		if (S8Data.ShowMode == 0) Img_Light.sprite = Spr_Light[0];
		if (S8Data.ShowMode == 1 && DelayTime_Chk(0.2f)){
			showinx +=1;
			// Wraps 2 back to 1, skipping the idle frame 0.
			if (showinx > 2)  showinx = 1;
			Img_Light.sprite = Spr_Light[showinx];
			DelayTime_Zero();
		}
	}
}
