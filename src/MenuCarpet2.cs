/*
 * Opens and closes the in-game menu in scenes past 1, and rebuilds the menu carpet at the position
 * and rotation that Start records. Escape moves the IsMenu object to y 1, which makes Init's
 * LateUpdate stop following. Return or Escape moves it back and schedules a rebuild 1.4 seconds
 * later. A scene change or a khar2 object triggers an immediate rebuild.
 */
using UnityEngine;

public class MenuCarpet2 : MonoBehaviour {
	bool delete;
	public Vector3 pos;float ti=-100;
	public Quaternion rot;
	public GameObject Farshh;
	int level;
	float t=-1;bool menu;
	// Use this for initialization
	void Start () {
		pos=GameObject.FindGameObjectWithTag("FarshMenu2").transform.position;
		rot=(GameObject.FindGameObjectWithTag("FarshMenu2").transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
		// Input stays blocked for 1.4 seconds after closing, until the rebuild below clears
		// delete.
		if(Time.timeSinceLevelLoad-ti>1.4f || delete==false){		
				if(Application.loadedLevel>1){
					if((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Escape)) && delete==false && menu==true){
							 menu=false;
							GameObject.FindGameObjectWithTag("IsMenu").transform.position=new Vector3(0,0,0);
							delete=true;ti=Time.timeSinceLevelLoad;Destroy(GameObject.FindGameObjectWithTag("hang"));}
				else if(Input.GetKeyDown(KeyCode.Escape)){if(menu==false){
							menu=true;
							GameObject.FindGameObjectWithTag("IsMenu").transform.position=new Vector3(0,1f,0);
							GameObject.FindGameObjectWithTag("FarshMenu").GetComponent<InteractiveCloth>().enabled=true;}}
				}}
		if(level!=Application.loadedLevel || GameObject.FindGameObjectWithTag("khar2")!=null){
				if(GameObject.FindGameObjectWithTag("khar2")!=null){
					Destroy(GameObject.FindGameObjectWithTag("khar2"));
					}
				Destroy(GameObject.FindGameObjectWithTag("FarshMenu2"));
			Instantiate(Farshh,pos,rot);delete=false;menu=false;
					
				}
		if(Time.timeSinceLevelLoad-ti>1.4f && delete==true){delete=false;
			foreach(GameObject g in GameObject.FindGameObjectsWithTag("FarshMenu2")){Destroy(g);	
			}
			Instantiate(Farshh,pos,rot);menu=false;
				}
		level=Application.loadedLevel;
	}
}
