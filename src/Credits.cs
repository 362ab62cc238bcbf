/*
 * Moves two credit objects in timed phases from Update. First comes an opening slide: cred1 along
 * +z and cred2 along -z for 1.8 seconds. Then each C press runs one of two sequences, alternating
 * per press: a 4.5-unit rise (3 units a second for 1.5 seconds) followed by a reverse slide, or a
 * slide followed by a 4.5-unit drop.
 */
using UnityEngine;

public class Credits : MonoBehaviour {
	public GameObject cred1;
	public GameObject cred2;
	float x=0;float y=0;
	float i=1;
	bool s;
	bool j=true;
	bool st = true;
	bool ft=true;
			
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (s==false)
				{
				if(x<1.8f){x+=Time.deltaTime;cred1.transform.position+=new Vector3(0,0,(i*Time.deltaTime));cred2.transform.position+=new Vector3(0,0,(i*(-Time.deltaTime)));}
				else {x=0;y=0;s=true;}
				}
		else{
				// C is read only while st is true, so presses made during a running sequence are
				// ignored.
				if(st==true){if(Input.GetKeyDown(KeyCode.C)){
						st=false;j=!j;x=0;y=0;i*=-1;
						}}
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
