/*
 * Counts frames in each real second and draws the rate in the screen corner, with F1 toggling the
 * display.
 */
using UnityEngine;

public class FpsCounter : MonoBehaviour {
	
	int frame = 0;
	double frameStartTime = 0.0;
	float fps;
	bool bShow;
	// Use this for initialization
	void Start () {
		frameStartTime = Time.realtimeSinceStartup;
		bShow = true;
	}
	
	// Update is called once per frame
	void Update () {
		frame++;
		// Real time ignores the time scale, so counting continues while paused; fps holds the
		// whole frame count of the last span just over one second.
		if (Time.realtimeSinceStartup - frameStartTime > 1.0f) {//一秒以上たったら
			fps = frame;
			frame = 0;
			frameStartTime = Time.realtimeSinceStartup;
		}
		if (Input.GetKeyDown(KeyCode.F1)){
			if(bShow){
				bShow = false;
			}else{
				bShow = true;
			}
		}
	}
	void OnGUI(){
		if (bShow) {
			GUI.Label (new Rect(0, 0, 200, 20), "FPS : "+ fps.ToString("f2"));//小数点第三位で丸める。
		}
	}
}
