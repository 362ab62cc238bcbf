/*
 * Drives a four-entry menu shown as textures t1 to t4 on this object's renderer, and acts on the
 * chosen entry after a delay. W/S or the arrow keys move the index only while the FarshMenu-tagged
 * cloth is enabled. Return on entry 1 to 3 starts a fade and a timer, and 1.2 seconds later Update
 * adds InGameMenuFix to the main camera or quits.
 */
using UnityEngine;

public class Mneu : MonoBehaviour {
	public Texture t1;
	public Texture t2;
	public Texture t3;
	public Texture t4;
	int m = 0;
	float ti = -100f;
	float t = -1f;
	public GameObject g;
	public GameObject gu;
	public GameObject FarshMenu;
	public GameObject FarshMenuPref;
	public Vector3 pos;
	public Quaternion rot;
	bool zoom = false;
	bool delete = false;
	int m2 = 0;
	bool clicked = false;
	float timer = -441f;

	public AudioClip sndefx;



	// Use this for initialization
	void Start () {
		Screen.showCursor = false;
		renderer.material.mainTexture = t1;
	}
	
	// Update is called once per frame
	void Update () {
		// R works at any time, leaving a persistent khar2-tagged object behind before reloading
		// the current level.
		if (Input.GetKeyDown (KeyCode.R)) {
			GameObject re = new GameObject();
			re.tag = "khar2";
			DontDestroyOnLoad(re);
			Application.LoadLevel(Application.loadedLevel);
		}
		// Runs once per Return press: clicked is cleared at once, and timer holds the press time,
		// so the action waits for the fade started at that moment.
		if(Time.timeSinceLevelLoad - timer > 1.2f && clicked){
			clicked = false;
			if(m2 == 1){
				GameObject g = new GameObject();
				g.tag = "khar2";
				DontDestroyOnLoad(g);
				Camera.mainCamera.gameObject.AddComponent<InGameMenuFix>();
				Camera.mainCamera.gameObject.GetComponent<InGameMenuFix>().m = 1;
			}else if(m2 == 2){
				Camera.mainCamera.gameObject.AddComponent<InGameMenuFix>();
				Camera.mainCamera.gameObject.GetComponent<InGameMenuFix>().m = 2;
			}else if(m2 == 3){
				Application.Quit();
			}
		}
		bool change = false;
		if(GameObject.FindGameObjectWithTag("FarshMenu").GetComponent<InteractiveCloth>().enabled){
		if (Input.GetKeyDown (KeyCode.DownArrow) || Input.GetKeyDown (KeyCode.S)) {
			audio.PlayOneShot(sndefx);
			// m wraps at both ends, so down from 3 gives 0 and up from 0 gives 3.
			m++;
			change = true;
			if (m == 4)
				m = 0;
		}
		
		if (Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.W)) {
			audio.PlayOneShot(sndefx);
			m--;
			change = true;
			if (m == -1)
				m = 3;
		}
		if(Input.GetKeyDown (KeyCode.Return) && m != 0){
				m2 = m;
				timer = Time.timeSinceLevelLoad;
				clicked = true;
				Camera.mainCamera.SendMessage("fadeOut");
				GameObject.FindGameObjectWithTag("levell").SendMessage("goDown");
		}
		}
		if (change) {
			if(m==0)
				renderer.material.mainTexture = t1;
			if(m==1)
				renderer.material.mainTexture = t2;
			if(m==2)
				renderer.material.mainTexture = t3;
			if(m==3){
				renderer.material.mainTexture = t4;
			}
	
		}
	}
}
