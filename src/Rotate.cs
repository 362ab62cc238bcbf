/*
 * Turns this object ninety degrees at a time across BOX-tagged objects in response to W/S or the
 * arrow keys, and tracks key pickups that unlock the goal. On a key press, Update asks
 * FindClosestBox which BOX to hinge on; that method attaches nearby boxes to it, tests them with
 * collide and FindClosestB, and returns f1 to refuse the move. Update then parents this object to
 * a new pivot or to the chosen box and rotates that parent a little each frame while i runs
 * between 0 and 90. When the turn ends it snaps the angles, unparents the children and calls
 * CheckAll. FLAG's height marks a turn in progress.
 */
using UnityEngine;


public class Rotate : MonoBehaviour {

	// Use this for initialization
	bool saf = true;
	/// <summary>
	/// sign is -1 for W or up and 1 for S or down, and is negated when f3's lossy scale sum exceeds
	/// f2's.
	/// </summary>
	int sign = 1;
	/// <summary>
	/// q flips between -1 and 1 each time a new pivot is made, and picks one of two Rotate calls.
	/// </summary>
	int q = -1;
	int sign2 = 1;
	/// <summary>
	/// i is the turn progress in degrees and rests at 0 or 90; saf decides whether the next turn
	/// counts it down to 0 (true) or up to 90 (false).
	/// </summary>
	float i=0;
	public Material kashiMaterial;
	bool ChangeColor = false;
	public float speed;
	public GameObject farsh;
	public AudioClip s1;
	public AudioClip s2;
	public AudioClip s3;
	public AudioClip s4;
	public GameObject FLAG;
	public GameObject f1;
	public GameObject f2;
	public GameObject f3;
	public GameObject f4;
	public GameObject Left;
	public GameObject Right;
	public GameObject rot;
	/// <summary>
	/// Key objects are gathered once in Start, and KeysN counts how many have been picked up.
	/// </summary>
	GameObject[] keys;
	int KeysN = 0;
	/// <summary>
	/// iKoli is the number of boxes the last FindClosestBox call attached to the chosen one; zero
	/// makes Update build a separate pivot.
	/// </summary>
	int iKoli = 0;
	GameObject Rott;
	void Start () {
		gameObject.AddComponent<AudioSource>();
		keys = GameObject.FindGameObjectsWithTag("Key");
		// With any keys in the scene, the Goal starts dark and is recoloured in Update once all of
		// them are collected.
		if (keys.Length>0)
			GameObject.FindGameObjectWithTag("Goal").renderer.material.color = new Color(0.1f,0.1f,0.1f,0.60784316f);
		CheckAll ();
	}


	void CheckAll()
	{
		// Any two BOX objects closer than 0.1 in both x and z count as stacked, and the second one
		// is moved 100 units away and down. Because obj[j] moves before the reverse pair is
		// tested, that test no longer matches: with overlapping boxes at indices 0 and 1, only box
		// 1 moves.
		GameObject[] obj = GameObject.FindGameObjectsWithTag ("BOX");
		for (int i=0; i<obj.Length; i++) {
			for (int j=0; j<obj.Length; j++) {
				if(i!=j)
					if(Mathf.Abs(obj[i].transform.position.x - obj[j].transform.position.x) < 0.1f)
						if(Mathf.Abs(obj[i].transform.position.z - obj[j].transform.position.z) < 0.1f)
						if(obj[i]!=obj[j])
						obj[j].transform.position += new Vector3(100,-100,100);


			}
		}
	}
	
	/// <summary>
	/// Finds a point by adding around's horizontal offset from kashi, with x and z swapped and
	/// maybe negated, to around's position. Which form is used depends on the side beyond 6 units
	/// of the camera where around lies, and on sign. Returns true when the nearest BOX or OBS to
	/// that point is within 1.5 horizontally, or when kashi's material name starts with Meshk.
	/// </summary>
	bool collide(GameObject kashi, GameObject around)
	{
		Vector3 v = around.transform.position - kashi.transform.position;
		v.y = 0;
		// If around is within 6 units of the camera on both axes, none of these branches runs and
		// v stays the raw offset.
		if (Camera.mainCamera.transform.position.z-6 > around.transform.position.z) 
		{
			if(sign==1)
				v = around.transform.position + new Vector3(-v.z,0,-v.x);
			else
				v = around.transform.position + new Vector3(v.z,0,v.x);
		}
		else if (Camera.mainCamera.transform.position.z+6 < around.transform.position.z)
		{
			if(sign==1)
				v = around.transform.position + new Vector3(-v.z,0,-v.x);
			else
				v = around.transform.position + new Vector3(v.z,0,v.x);
		}
		else if (Camera.mainCamera.transform.position.x-6 > around.transform.position.x)
		{
			if(sign==1)
				v = around.transform.position + new Vector3(v.z, 0, v.x);
			else
				v = around.transform.position + new Vector3(-v.z,0,-v.x);
		}
		else if (Camera.mainCamera.transform.position.x+6 < around.transform.position.x)
		{
			if(sign==1)
				v = around.transform.position + new Vector3(v.z, 0, v.x);
			else
				v = around.transform.position + new Vector3(-v.z,0,-v.x);		
		}


		GameObject closestB = FindClosestB(v);
		v = closestB.transform.position - v;
		v.y= 0;
		print (v.magnitude);
		if (v.magnitude<1.5f)
				return true;
		else if (kashi.renderer.material.name.Substring(0,5) == "Meshk")
				return true;
		else
			return false;
	}

	/// <summary>
	/// Returns the nearest BOX by squared distance, unless an OBS is strictly closer, since the OBS
	/// loop goes on from the same running distance.
	/// </summary>
	GameObject FindClosestB (Vector3 position){
		GameObject[] gos = GameObject.FindGameObjectsWithTag("BOX");
		float distance = Mathf.Infinity;
		int closestInt = 0;
		for(int i=0;gos.Length>i;i++){
			Vector3 diff = gos[i].transform.position - position;
			float curDistance = diff.sqrMagnitude;
			if(curDistance < distance){
				distance = curDistance;
				closestInt = i;
			}	
		}
		// closestInt is reused for the OBS array, so result keeps the BOX chosen before that loop.
		GameObject result = gos[closestInt];
		bool is_OBS = false;
		gos = GameObject.FindGameObjectsWithTag("OBS");
		for(int i=0;gos.Length>i;i++){
			Vector3 diff = gos[i].transform.position - position;
			float curDistance = diff.sqrMagnitude;
			if(curDistance < distance){
				distance = curDistance;
				closestInt = i;
				is_OBS = true;
			}	
		}
		if (!is_OBS)
						return result;
		else
						return gos [closestInt];	
	}


	/// <summary>
	/// Chooses the BOX to hinge the next turn on and returns f1 when the turn is refused. The
	/// rectangle spans f2 and f3 in x and z. The search point is the midpoint of f3 and f4, or of
	/// f1 and f2, depending on which of f2 and f3 has the larger lossy scale sum.
	/// </summary>
	GameObject FindClosestBox()
	{
		Vector3 LeftPos = f2.transform.position;
		Vector3 RightPos = f3.transform.position;
		float rightEstraam = Mathf.Min(LeftPos.x, RightPos.x);
		float leftEstraam = Mathf.Max(LeftPos.x, RightPos.x);
		float topEstraam = Mathf.Min(LeftPos.z, RightPos.z);
		float bottomEstraam = Mathf.Max(LeftPos.z, RightPos.z);
		GameObject[] gos = GameObject.FindGameObjectsWithTag("BOX");
		float distance = Mathf.Infinity;
		Vector3 position = farsh.transform.position;
		if (f2.transform.lossyScale.y + f2.transform.lossyScale.x < f3.transform.lossyScale.y + f3.transform.lossyScale.x)
				{
						position = f4.transform.position + f3.transform.position;
						position /= 2;
				} 
				else
				{
						position = f2.transform.position + f1.transform.position;
						position /= 2;
				}
		// closestInt ends as the BOX nearest that midpoint.
		int closestInt = -1;
		for(int i=0;gos.Length>i;i++){
			Vector3 diff = gos[i].transform.position - position;
			float curDistance = diff.sqrMagnitude;
			if(curDistance < distance){
				distance = curDistance;
				closestInt = i;
			}	
		}
		int koli = 0;
		for(int i=0;gos.Length>i;i++){
			// This local saf hides the field and only records whether the +0.9 test already
			// attached box i, so the -0.9 test is skipped for it.
			bool saf = false;
			if(i!=closestInt){
				//left
				if(gos[i].transform.position.x + 0.9f < leftEstraam){
				if(gos[i].transform.position.x + 0.9f > rightEstraam){
					if(gos[i].transform.position.z + 0.9f < bottomEstraam){
					if(gos[i].transform.position.z + 0.9f > topEstraam){
					gos[i].transform.parent = gos[closestInt].transform;
					koli++;
							saf = true;
							if (collide(gos[i],gos[closestInt])){

							audio.PlayOneShot(s1);
						for(int j=0;gos.Length>j;j++){
								gos[j].transform.parent = null;
							}
							return f1;
							}
				}
							}	
							
							}
							
							
							}
			
				
				//right			
							
								if(!saf){
									
							if(gos[i].transform.position.x - 0.9f < leftEstraam){
				if(gos[i].transform.position.x - 0.9f > rightEstraam){
					if(gos[i].transform.position.z - 0.9f < bottomEstraam){
					if(gos[i].transform.position.z - 0.9f > topEstraam){
					gos[i].transform.parent = gos[closestInt].transform;
					koli++;
							
							if (collide(gos[i],gos[closestInt])){
							audio.PlayOneShot(s1);
						for(int j=0;gos.Length>j;j++){
								gos[j].transform.parent = null;
							}
							return f1;
							}
				}
							}	
							
							}
							
							
							}	
									}		
							
							
				}
			}
		
		iKoli = koli;
		// Only a box whose material name starts with kashir or sabi may carry others; a sabi box
		// carrying at least one sets up the kashiMaterial swap made when the turn ends. Any other
		// box is returned alone if nothing was attached, and otherwise the turn is refused.
		if (gos [closestInt].renderer.material.name.Substring (0, 6) == "kashir" || gos [closestInt].renderer.material.name.Substring (0, 4) == "sabi"){
			if(koli>0)
				if(gos [closestInt].renderer.material.name.Substring (0, 4) == "sabi")
					ChangeColor = true;
		}
		else {
			if (koli == 0)
				return gos [closestInt];
			audio.PlayOneShot(s1);
			for(int j=0;gos.Length>j;j++){
				gos[j].transform.parent = null;
			}
			return f1;
		}


		// A farsh z scale above 7.99 refuses the turn with s2 instead of s1.
		if (farsh.transform.localScale.z > 7.99f) {
			audio.PlayOneShot(s2);
			for(int j=0;gos.Length>j;j++){
				gos[j].transform.parent = null;
			}
			return f1;		
		}
		// Exactly 19 attached boxes also returns f1.
		if (koli == 19)
			return f1;
		if(closestInt==-1)
			return null;
		else
			return gos[closestInt];
	}
	
	Vector3 roundAngle(Vector3 v,bool a){
		return new Vector3(rf(v.x,a),rf(v.y,a),rf(v.z,a));
	}

	/// <summary>
	/// Snaps to a multiple of 90 after adding 10, so values just below one round up: 358.7 becomes
	/// 368.7, minus 368.7 % -90 = 8.7, giving 360. C# % keeps the sign of the dividend, so for
	/// non-negative angles the -90 divisor acts like 90.
	/// </summary>
	float rf(float a, bool b){
		if (b)
			return a + 10f - ((a + 10f)%-90f);
		else
			return a + 10f - ((a + 10f)%-90f);
	}

	/// <summary>
	/// Detaches only the direct children of GO; GO itself is in the array, but its parent is not
	/// GO, and deeper descendants stay with their own parents.
	/// </summary>
	void unchild(Transform GO)
	{
		Transform[] allChildren = GO.GetComponentsInChildren<Transform>();
		for (int i=0;i<allChildren.Length;i++) {
			if(allChildren[i].parent == GO)
	    		allChildren[i].parent = null;	
		} 
	}


	// Update is called once per frame
	void Update () {
		
	//for enable menu
				if(GameObject.FindGameObjectWithTag("IsMenu")!=null)
					if(GameObject.FindGameObjectWithTag("IsMenu").transform.position.y>0.1f)
						return;
		

		// Rott is looked up until found and then cached; its height later flips the direction of
		// pivot turns.
		if (Rott == null)
			Rott = GameObject.FindGameObjectWithTag("Rottt");
		// In level 2 no turn can start, though key pickup and any turn in progress still run
		// below.
		if (Application.loadedLevel == 2) {
				} else {
		if (Input.GetKeyDown ("w") || Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown ("s") || Input.GetKeyDown (KeyCode.DownArrow)) {
			// A turn starts only when i rests at exactly 0 or 90, which the animation below sets
			// when it finishes.
			if( i == 0 || i==90){
				if (Input.GetKeyDown ("w") || Input.GetKeyDown (KeyCode.UpArrow)) {
					sign = -1;sign2 = -1;}
				if (Input.GetKeyDown ("s") || Input.GetKeyDown (KeyCode.DownArrow)) {
					sign = 1;sign2 = 1;}
				if (f2.transform.lossyScale.y + f2.transform.lossyScale.x < f3.transform.lossyScale.y + f3.transform.lossyScale.x)
						sign *= -1;
				
				
				// FindClosestBox may reparent boxes and returns f1 to refuse, so the rest of this
				// block runs only for an accepted turn.
				Transform side = FindClosestBox().transform;
				if(side != f1.transform){
					print ("ajab1");	
					// With nothing attached the turn hinges on a fresh pivot, so sign is worked
					// out again and negated once more when Rott is above y = 0.
					if (iKoli == 0) {
						if (Input.GetKeyDown ("w") || Input.GetKeyDown (KeyCode.UpArrow)) {
							sign = -1;}
						if (Input.GetKeyDown ("s") || Input.GetKeyDown (KeyCode.DownArrow)) {
							sign = 1;}
						if(f2.transform.lossyScale.y + f2.transform.lossyScale.x < f3.transform.lossyScale.y + f3.transform.lossyScale.x)
							sign *= -1;
						print (iKoli);
						if(Rott.transform.position.y>0){
							print ("ajab 2");	
							if (Input.GetKeyDown ("w") || Input.GetKeyDown (KeyCode.UpArrow)) {
							sign = -1;}
						if (Input.GetKeyDown ("s") || Input.GetKeyDown (KeyCode.DownArrow)) {
							sign = 1;}
							sign *= -1;
						}
					}
					// Toggling saf reverses which way i runs, so turns alternate between counting
					// down from 90 and up from 0.
					saf = !saf;
						if (iKoli == 0) {
							// The pivot copies the chosen box's position and rotation; its x scale
							// of 2.35 lets the end of the turn recognise and destroy it.
							GameObject pivot = new GameObject ();
							pivot.transform.position = side.position;
							pivot.transform.rotation = side.rotation;
							pivot.transform.localScale = new Vector3 (2.35f, 1, 1);
							transform.parent = pivot.transform;
							q *= -1;
						} else {
							transform.parent = side;
					}
				// FLAG at y = 1 marks a turn in progress; the finishing code runs only while it is
				// set, then puts it back to 0.
				FLAG.transform.position = new Vector3(0,1,0);
				// The parent drops by 0.001 for the turn and is raised by the same amount when the
				// turn ends.
				transform.parent.position+=new Vector3(0,-0.001f,0);
			
				}
			}
		}
		}

		
		// he stays 1, so the conditional components below evaluate to 0 and each turn rotates
		// about x only.
		int he = 1;
		for (int i=0; i<keys.Length; i++) {

				Vector3	toKey = keys [i].transform.position - farsh.transform.position;
				toKey.y = 0;
				// A key is picked up when it is within 1 unit of farsh horizontally and still
				// unparented; parenting it to Goal stops it counting twice. With 3 keys, the third
				// pickup makes KeysN 3, above 2, which recolours Goal and retags the first OBS
				// found as BOX.
				if (toKey.magnitude < 1f && keys [i].transform.parent == null) {
						keys [i].transform.parent = GameObject.FindGameObjectWithTag ("Goal").transform;
						keys[i].SendMessage ("hale");
						KeysN += 1;
						if (KeysN > keys.Length - 1) {
								GameObject.FindGameObjectWithTag ("Goal").renderer.material.color = new Color (255.0f / 255.0f, 48.0f / 255.0f, 0f / 255.0f, 0.60784316f);
								GameObject.FindGameObjectWithTag ("OBS").tag = "BOX";
						}
				}
		}




				if (saf) {
						// The turn advances at 120 degrees per second, and the last step is cut
						// short so the total is exactly 90: i = 2 with a 3-degree step leaves i =
						// -1 and rotates by only 2.
						float Vertical = Time.deltaTime * 120f;
						if (i > 0) {
								i -= Vertical;
								if (i < 0)
										Vertical += i;
								if (q == 1) {
				transform.parent.transform.Rotate(new Vector3(-Vertical * sign * he, he!=0?0:-Vertical*2 * sign2, 0)); 
								} else {
				transform.parent.transform.Rotate(new Vector3(-Vertical * sign * he ,0 ,he!=0?0:-Vertical*2 * sign2)); 
								}
						} else {
								if (FLAG.transform.position.y != 0) {
								if (ChangeColor){
						transform.parent.renderer.material = kashiMaterial;
								ChangeColor = false;}
								// The parent is saved first because unchild detaches this object
								// and leaves transform.parent null.
								Transform a = transform.parent;
								CheckAll ();
								transform.parent.transform.position-=new Vector3(0,-0.001f,0);
								// Snapping removes the drift left by the per-frame steps.
								transform.parent.transform.eulerAngles = roundAngle (transform.parent.transform.eulerAngles, false);
								unchild (transform.parent);
								if(a.localScale.x==2.35f)
									Destroy(a.gameObject);
								}
								i = 0;
								FLAG.transform.position = new Vector3 (0, 0, 0);
						}
				} else {
						float Vertical = Time.deltaTime * 120f;
						if (i < 90) {
								i += Vertical;
								// Mirrors the countdown above; here the last step is trimmed by 90
								// - i.
								if (i > 90)
										Vertical += 90 - i;
								if (q == 1) {
				 					transform.parent.transform.Rotate(new Vector3(-Vertical * sign * he, 0, he!=0?0:-Vertical*2*sign2)); 
								} else {
				 					transform.parent.transform.Rotate(new Vector3(-Vertical * sign * he, 0, he!=0?0:-Vertical*2*sign2)); 
								}
						} else {
								if (FLAG.transform.position.y != 0) {
								if (ChangeColor){
						transform.parent.renderer.material = kashiMaterial;
								ChangeColor = false;}
								Transform a = transform.parent;
					transform.parent.transform.position-=new Vector3(0,-0.001f,0);
								CheckAll ();
								transform.parent.transform.eulerAngles = roundAngle (transform.parent.transform.eulerAngles, true);
								unchild (transform.parent);
								if(a.localScale.x==2.35f)
									Destroy(a.gameObject);
								}
								i = 90;
								FLAG.transform.position = new Vector3 (0, 0, 0);
						}
				}

	}
}
