/*
 * Keeps this object, the Cl2 and CR2 pieces and the L and R markers as a copy of fars, Cl1 and CR1
 * placed relative to FARSH, and ends the level once this object reaches a red goal. Each Update
 * checks the goal, handles the rebasing keys, then copies transforms and texture settings.
 */
using UnityEngine;

public class MakeSame : MonoBehaviour {
	
	
	Vector3 pos;
	public bool notPos;
	public bool justPos;
	public GameObject fars;
	public GameObject FARSH;
	public GameObject Cl1;
	public GameObject Cl2;
	public GameObject CR1;
	public GameObject CR2;
	public GameObject L; public GameObject R;
	bool gotonextlevel;
	float gotonextlevelT;
	GameObject goal;
	// Use this for initialization
	void Start () {
		goal=GameObject.FindGameObjectWithTag("Goal");
		pos=fars.transform.position+new Vector3(0,-0.01f,0); 
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 toGoal=goal.transform.position- transform.position;
		// The trigger fires once: gotonextlevel blocks repeats, and the goal's red channel must
		// exceed 0.9.
		if(toGoal.magnitude<1.5f){if(gotonextlevel==false){
				if(GameObject.FindGameObjectWithTag("Goal").renderer.material.color.r>0.9f){
						Camera.mainCamera.SendMessage("fadeOut");
						gotonextlevelT=Time.timeSinceLevelLoad;
						gotonextlevel=true;}}}
		if(Input.GetKeyDown(KeyCode.W)||Input.GetKeyDown(KeyCode.UpArrow)||Input.GetKeyDown(KeyCode.DownArrow)||Input.GetKeyDown(KeyCode.S)){
			pos=fars.transform.position;
			// pos becomes the current position of fars and the parent jumps to this object's world
			// position, so the offset restarts from zero while the world position stays the same.
			transform.parent.position=transform.position;transform.localPosition=Vector3.zero;}	
		if(gotonextlevel==true){	
				// Three seconds after the fade, scene 16 leads back to scene 1, and any other
				// scene loads the next index.
				if(Time.timeSinceLevelLoad-gotonextlevelT>3){Application.LoadLevel(Application.loadedLevel!=16?(Application.loadedLevel+1):1);}}
		transform.localRotation=fars.transform.rotation;
		// Before the first rebase, pos sits 0.01 below fars, so if fars hasn't moved since Start
		// the local position is (0, 0.01, 0).
		transform.localPosition=fars.transform.position-pos;
		transform.localScale=fars.transform.localScale;
		renderer.material.mainTextureOffset=fars.renderer.material.mainTextureOffset;
		renderer.material.mainTextureScale=fars.renderer.material.mainTextureScale;
		Cl2.transform.localPosition=FARSH.transform.localPosition+(Cl1.transform.position-fars.transform.position);
		Cl2.transform.localRotation=Cl1.transform.localRotation;
		Cl2.transform.localScale=Cl1.transform.localScale;
		CR2.transform.localPosition=FARSH.transform.localPosition+(CR1.transform.position-fars.transform.position);
		CR2.transform.localRotation=CR1.transform.localRotation;
		CR2.transform.localScale=CR1.transform.localScale;
		Cl2.renderer.material.mainTextureOffset=Cl1.renderer.material.mainTextureOffset;
		Cl2.renderer.material.mainTextureScale=Cl1.renderer.material.mainTextureScale;
		CR2.renderer.material.mainTextureOffset=CR1.renderer.material.mainTextureOffset;
		CR2.renderer.material.mainTextureScale=CR1.renderer.material.mainTextureScale;
		Vector3 s=CR1.transform.localScale;
		// The markers sit 0.9 to either side along z of whichever copy has the larger-scaled
		// source; equal scales pick Cl2.
		if(s.magnitude>Cl1.transform.localScale.magnitude){
					R.transform.localPosition=CR2.transform.localPosition+new Vector3(0,0,0.9f);
					L.transform.localPosition=CR2.transform.localPosition+new Vector3(0,0,-0.9f);
		}else{
			R.transform.localPosition=Cl2.transform.localPosition+new Vector3(0,0,0.9f);
			L.transform.localPosition=Cl2.transform.localPosition+new Vector3(0,0,-0.9f);
		}
	}
}
