using UnityEngine;

/// <summary>
/// Makes the camera follow f through a pivot that turns toward f's heading.
/// </summary>
public class Init : MonoBehaviour {
	GameObject g;
	public GameObject f;
	bool lq=false;
	GameObject h; GameObject pivot;
	Quaternion RotF;
	bool s;
	int a=0;
	float ang=0;
	float rot=0;
	public int posht;
	float speed=1.9f;
	float q=1;
	float ti=-100;
	float tii=-100;
	float b=1;
	bool hala=true;
	
	// Use this for initialization
	void Start () {
		print(QualitySettings.GetQualityLevel());
		if (QualitySettings.GetQualityLevel()<2){
				lq=true;
			}
		g=new GameObject();
		g.transform.position=Camera.mainCamera.transform.position;
		g.transform.rotation=Camera.mainCamera.transform.rotation;
		g.transform.parent=Camera.mainCamera.transform.parent;
		// Camera is moved to a fixed local offset before being parented to the pivot.
		g.transform.localPosition=new Vector3(5,1800,0);
		Camera.mainCamera.transform.position=g.transform.position;
		Camera.mainCamera.transform.rotation=g.transform.rotation;
		pivot=new GameObject();
		pivot.transform.position=f.transform.position;
		pivot.transform.rotation=f.transform.rotation;
		Camera.mainCamera.transform.parent=pivot.transform;
		RotF=pivot.transform.localRotation;
	}
	/// <summary>
	/// Turns the pivot's yaw toward f's yaw by the shorter way around the 360 wrap; the angle argument
	/// is not read.
	/// </summary>
	void rotate(float angle){
				speed=1.4f;
		Quaternion pivotRotation=pivot.transform.rotation;
		Vector3 pivotAngles=pivot.transform.rotation.eulerAngles;float pivotYaw=pivotAngles.y;
		Vector3 targetAngles=f.transform.rotation.eulerAngles;float targetYaw=targetAngles.y;
		// Snaps when within one frame's step, checking both sides of the 0/360 seam.
		if(Mathf.Abs(pivotYaw-targetYaw)<Time.deltaTime*50*(speed) | Mathf.Abs((pivotYaw-360)-targetYaw)<Time.deltaTime*50*(speed) | Mathf.Abs((targetYaw-360)-pivotYaw)<Time.deltaTime*50*(speed)){
				pivotAngles.y=f.transform.rotation.eulerAngles.y;
		}else{
			if((pivotAngles.y)-(f.transform.rotation.eulerAngles.y)<0){
				float gap=Mathf.Abs(pivotAngles.y-f.transform.rotation.eulerAngles.y);
				float gapAround=(360-targetYaw)+pivotYaw;
				if((gapAround-gap)<0){if(gapAround>40){speed=4;}
					// Step grows with the gap: a 60 degree gap moves 3x faster than the base, and
					// speed rises to 4 above 40 degrees.
					pivotAngles.y=pivotAngles.y-Time.deltaTime*50*(speed)*Mathf.Max(1,gapAround/20.0f);}else{
					if(gap>40){speed=4;}
					pivotAngles.y=pivotAngles.y+Time.deltaTime*50*(speed)*Mathf.Max(1,gap/20.0f);} 
			}else{ 
					
					float gap=Mathf.Abs(pivotAngles.y-f.transform.rotation.eulerAngles.y);
					float gapAround=(360-pivotYaw)+targetYaw;
					if((gapAround-gap)>0){if(gap>40){speed=4;}
						pivotAngles.y=pivotAngles.y-Time.deltaTime*50*(speed)*Mathf.Max(1,gap/20.0f);}else{
						if(gapAround>40){speed=4;}
						pivotAngles.y=pivotAngles.y+Time.deltaTime*50*(speed)*Mathf.Max(1,gapAround/20.0f);}
			}
		}
		pivotRotation.eulerAngles=pivotAngles;
		pivot.transform.rotation=pivotRotation;
	}
	// Update is called once per frame
	void LateUpdate () {	
	// Pauses following while the pause menu marker is raised.
	if(GameObject.FindGameObjectWithTag("IsMenu").transform.position.y>0.1f){return;}
		pivot.transform.position=f.transform.position;
		rotate(ang);
	}
}
