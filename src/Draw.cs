/*
 * Shows camera C in a viewport of up to 150 by 150 pixels, scaled by ww as M toggles it open or
 * shut, and draws texture t around it as a frame 26 percent wider on each side.
 */
using UnityEngine;

public class Draw : MonoBehaviour {
	public Texture2D t;
	public Camera C;
	public float x=0;
	public float y=0;
	
	int h=150;
	int w=150;
	
	float ww;
	float hh;
	float s=0.26f;
	
	bool map;
	// Use this for initialization
	void Start () {
		y=0.07f;
		x=C.rect.x;
		C .rect=new Rect(C.rect.x, y+((Screen.height-h*ww)/Screen.height), (float)w/Screen.width, ((float)h/Screen.height)  );
	}
	
	void OnGUI(){
		GUI.depth=4;
		Rect r= C.rect;
		GUI.DrawTexture(new Rect((r.x-C.rect.width*s)*Screen.width, Screen.height-((C.rect.y+C.rect.height+C.rect.height*s)*Screen.height)  ,
		     C.rect.width*Screen.width*(1+(s*2)),C.rect.height*Screen.height*(1+(s*2))     )  ,t);}
	// Update is called once per frame
	void Update () {
		// The top edge stays at 1 - y: with ww 0.5 on a 600-pixel-high screen, y is -0.07 +
		// 525/600 = 0.805 and the height is 0.125, so the top is at 0.93.
		C.rect=new Rect(x+ (0.5f*(1-ww)*((float)w/Screen.width)), -y+( (Screen.height-h*ww)/Screen.height), ((float)w/Screen.width)*ww, ((float)h/Screen.height)*ww  );
		if(Input.GetKeyDown(KeyCode.M)){map=!map;}
		if(map==true){
		if(ww < 1f) {
				ww+=Mathf.Max( Time.deltaTime/(2f), (1-ww)*Time.deltaTime*2.5f);}
		
		}else {
				if(ww>0.03f){
				ww-=Mathf.Max( Time.deltaTime/(2f), (ww)*Time.deltaTime*2.5f);}
				else{ww=0;}
		}
	}
}
