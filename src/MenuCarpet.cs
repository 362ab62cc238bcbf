/*
 * Runs the main menu: four items shown by swapping the texture, a zoom-in that starts the chosen
 * level, and the same credits motion as Credits. Start reads the saved level from save.txt. Update
 * then moves the selection, acts on Return or Escape, runs the zoom and credits motion, and swaps
 * the texture when the selection changed.
 */
using UnityEngine;
using System.IO;

public class MenuCarpet : MonoBehaviour {
	int m;
	public Texture t1;public Texture t2;public Texture t3;public Texture t4;
	public Texture t1_2;public Texture t1_3;public Texture t1_4;
	public GameObject g;
	public GameObject gu;
	public GameObject cred1;
	public GameObject cred2;
	float x=0;float y=0;
	float i=1;
	bool s;
	bool firstime=true;
	bool j=true;
	bool st = true;
	bool ft=true;
	int level=1;
	public AudioClip sndefx;
	bool zoom;
	float t=-1;
	// Use this for initialization
	void Start () {
		Screen.showCursor=false;
		if (System.IO.File.Exists(@"save.txt")) {
									StreamReader reader = new StreamReader("save.txt");
									string s = reader.ReadLine();

									int L=System.Convert.ToInt16(s);
			// Continue is offered only when the saved level number is above 1.
			if(L>1){firstime=false;}
							// level keeps the saved number even when it is 1 or less; choosing
							// item 1 resets it to 1.
							level=L;
									reader.Close();
				}
		// On a first run item 0 can't be reached, so the selection starts on 1 with the first-run
		// textures.
		if(firstime==true){m=1;
			renderer.material.mainTexture=t1_2; }	
	}
	
	// Update is called once per frame
	void Update () {
		bool E=false;
			// Navigation is off while j is false, that is while the credits are shown. Down from 3
			// wraps to 0, or to 1 on a first run; up past the first item wraps to 3.
			if(j==true){
				if(Input.GetKeyDown(KeyCode.DownArrow)||Input.GetKeyDown(KeyCode.S)){audio.PlayOneShot(sndefx);m+=1;E=true;if(m==4){m=0;if(firstime==true){m=1;}}}
				if(Input.GetKeyDown(KeyCode.UpArrow)||Input.GetKeyDown(KeyCode.W)){audio.PlayOneShot(sndefx);m-=1;E=true;
					if((m==-1 | (firstime==true && m==0))){m=3;}}
			}
			// Escape only closes the credits, and only after the opening slide and any running
			// sequence have finished.
			if(Input.GetKeyDown(KeyCode.Escape)){if(st==true && s && !j){st=false;j=!j;x=0;y=0;i*=-1;}}
			if(Input.GetKeyDown(KeyCode.Return)){
					if((m==0 || m==1)){if(m==1){level=1;}; t=Time.timeSinceLevelLoad;zoom=true;Destroy(g);}
					if((m==2 && st==true && s)){st=false;j=!j;x=0;y=0;i*=-1;}
					if(m==3){Application.Quit();}
			}
			if(zoom==true){if(Time.timeSinceLevelLoad-t>1.2f){
					if(Camera.mainCamera.fieldOfView>6){
				// The shrink speeds up: 1 second past the 1.2-second delay the field of view falls
				// 20 degrees a second, and 2 seconds past it 40. The overlay fades in after 2.9
				// seconds at 0.9 alpha a second.
				Camera.mainCamera.fieldOfView-=(Time.deltaTime*20)*(Time.timeSinceLevelLoad-t-1.2f);
						if(gu.guiTexture.color.a<1 && Time.timeSinceLevelLoad-t>2.9f){gu.guiTexture.color+=new Color(0,0,0,(Time.deltaTime*0.9f));}
					} else{
						// The level number is one below its scene, matching the banner's numbering.
						Application.LoadLevel(level+1);
					}
				}}
		
		// First-run textures cover items 1 to 3; otherwise t1 to t4 match items 0 to 3.
		if(E==true){
				if(firstime==true){
				if(m==1){renderer.material.mainTexture=t1_2;}
				if(m==2){renderer.material.mainTexture=t1_3;}
				if(m==3){renderer.material.mainTexture=t1_4;}}else{
					
				if(m==0){renderer.material.mainTexture=t1;}
				if(m==1){renderer.material.mainTexture=t2;}
				if(m==2){renderer.material.mainTexture=t3;}
				if(m==3){renderer.material.mainTexture=t4;}
				}
		}
		if(s==false)
				{
				if(x<1.8f){x+=Time.deltaTime;cred1.transform.position+=new Vector3(0,0,(i*Time.deltaTime));cred2.transform.position+=new Vector3(0,0,(i*(-Time.deltaTime)));}
				else {x=0;y=0;s=true;}
				}
		else{
				if(st==true){
					}
				else{
												
						if(j==true)
						{
							if(x<1.8f){x+=Time.deltaTime;cred1.transform.position+=new Vector3(0,0,Time.deltaTime);cred2.transform.position+=new Vector3(0,0,(-Time.deltaTime));}
							else{if(y<1.5f){y+=Time.deltaTime;cred1.transform.position-=new Vector3(0,Time.deltaTime*3f,0);cred2.transform.position-=new Vector3(0,Time.deltaTime*3f,0);}
							else{st=true;}}
						}else
						{
							if(y<1.5f){y+=Time.deltaTime;cred1.transform.position+=new Vector3(0,Time.deltaTime*3f,0);cred2.transform.position+=new Vector3(0,Time.deltaTime*3f,0);}
							else{if(x<(ft==false?1.8f:1.85f)){x+=Time.deltaTime;cred1.transform.position+=new Vector3(0,0,(-Time.deltaTime));cred2.transform.position+=new Vector3(0,0,(Time.deltaTime));}
							else{ft=false;st=true;}}
						}
					}
				}
	}
}
