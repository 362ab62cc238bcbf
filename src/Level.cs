/*
 * Animates a 200-by-100 level banner: Update moves x, and OnGUI places the box at Screen.height +
 * 100 - x, so the banner rises into view, pauses, and sinks away.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	public Texture t1;
	public Texture t2;
	public GUISkin gs;
	public Font pas;
	float x=0;
	bool vaisabala=false;
	bool biyapayeen=false;
	bool biyabala=true;float s=3;
	// Use this for initialization
	void Start () {
	
	}
	void goDown(){
	biyabala=false;
	vaisabala=false;
	biyapayeen=true;}
		void OnGUI(){
			GUI.depth=-100;
			GUIStyle g=new GUIStyle();g.fontSize=26; g.font=pas;g.padding=new RectOffset(0,0,0,0);g.alignment=TextAnchor.MiddleCenter;
			GUI.Box(new Rect(Screen.width/2f-100,Screen.height+100-x,200,100),t1,g);
			GUI.Box(new Rect(Screen.width/2f-100,Screen.height+100-x,200,100),"Level "+(Application.loadedLevel-1),g);
			GUI.Box(new Rect(Screen.width/2f-100,Screen.height+100-x,200,100),t2,g);
	}
	// Update is called once per frame
	void Update () {
		// x climbs to 200 in 2 seconds, which shows the whole box, then after a 3-second hold
		// falls to -200, which leaves the box 300 pixels below the bottom edge.
		if(biyabala==true){if(x<200){x+=Time.deltaTime*100;}else{biyabala=false;vaisabala=true;}
		}else{ if(vaisabala==true){if(s>0.0f){s-=Time.deltaTime;}else{vaisabala=false;biyapayeen=true;}
			}else{	if(biyapayeen==true){if(x>-200){x-=Time.deltaTime*100;}
				}}}
	}
}
