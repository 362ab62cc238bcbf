using UnityEngine;

/// <summary>
/// Makes the camera follow f through a pivot g2 that turns toward f's heading.
/// </summary>
public class Init : MonoBehaviour {
	GameObject g;
	public GameObject f;
	bool lq=false;
	GameObject h; GameObject g2;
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
		// Camera is moved to a fixed local offset before being parented to g2.
		g.transform.localPosition=new Vector3(5,1800,0);
		Camera.mainCamera.transform.position=g.transform.position;
		Camera.mainCamera.transform.rotation=g.transform.rotation;
		g2=new GameObject();
		g2.transform.position=f.transform.position;
		g2.transform.rotation=f.transform.rotation;
		Camera.mainCamera.transform.parent=g2.transform;
		RotF=g2.transform.localRotation;
	}
	/// <summary>
	/// Turns g2's yaw toward f's yaw by the shorter way around the 360 wrap; the angle argument is
	/// not read.
	/// </summary>
	void rotate(float angle){
				speed=1.4f;
		Quaternion asdf=g2.transform.rotation;
		Vector3 g=g2.transform.rotation.eulerAngles;float bb=g.y;
		Vector3 fr=f.transform.rotation.eulerAngles;float fd=fr.y;
		// Snaps when within one frame's step, checking both sides of the 0/360 seam.
		if(Mathf.Abs(bb-fd)<Time.deltaTime*50*(speed) | Mathf.Abs((bb-360)-fd)<Time.deltaTime*50*(speed) | Mathf.Abs((fd-360)-bb)<Time.deltaTime*50*(speed)){
				g.y=f.transform.rotation.eulerAngles.y;
		}else{
			if((g.y)-(f.transform.rotation.eulerAngles.y)<0){
				float cvb=Mathf.Abs(g.y-f.transform.rotation.eulerAngles.y);
				float asd=(360-fd)+bb;
				if((asd-cvb)<0){if(asd>40){speed=4;}
					// Step grows with the gap: a 60 degree gap moves 3x faster than the base, and
					// speed rises to 4 above 40 degrees.
					g.y=g.y-Time.deltaTime*50*(speed)*Mathf.Max(1,asd/20.0f);}else{
					if(cvb>40){speed=4;}
					g.y=g.y+Time.deltaTime*50*(speed)*Mathf.Max(1,cvb/20.0f);} 
			}else{ 
					
					float cvb=Mathf.Abs(g.y-f.transform.rotation.eulerAngles.y);
					float asd=(360-bb)+fd;
					if((asd-cvb)>0){if(cvb>40){speed=4;}
						g.y=g.y-Time.deltaTime*50*(speed)*Mathf.Max(1,cvb/20.0f);}else{
						if(asd>40){speed=4;}
						g.y=g.y+Time.deltaTime*50*(speed)*Mathf.Max(1,asd/20.0f);}
			}
		}
		asdf.eulerAngles=g;
		g2.transform.rotation=asdf;
	}
	// Update is called once per frame
	void LateUpdate () {	
	// Pauses following while the pause menu marker is raised.
	if(GameObject.FindGameObjectWithTag("IsMenu").transform.position.y>0.1f){return;}
		g2.transform.position=f.transform.position;
		rotate(ang);
	}
}
