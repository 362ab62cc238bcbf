/*
 * Moves a stretchable body along the z axis with the left and right keys. The float offset
 * controls how much of the body's length (size) is collapsed, and CL and CR are end pieces that
 * scale, spin and sit at its two z ends. Start records the level, keeps a single menu object and
 * seeds the state. Each Update checks the menu and FLAG gates and asks canGo whether a BOX is near
 * the chosen side. It then updates speed, offset and direction, and rebuilds every transform and
 * texture setting from offset.
 */
using UnityEngine;
using System.IO;

public class farsh2 : MonoBehaviour {
	
	public GameObject CL,CR, phys,FLAG,FARSH,r,l;
	bool open=false;
	bool openn=false;
	float size = 8f;
	float offset = 1f;
	float speed = 2f;
	/// <summary>
	/// jahat is the side (+1 or -1) the body grows from, and clJahat is the side it last closed on,
	/// set whenever offset is clamped at 1.
	/// </summary>
	int jahat=1;
	public bool closed = true;
	public int clJahat = -1;
	bool first=true;
	int rotJahat=-1;
	GameObject Rott;
	/// <summary>
	/// off2 holds offset as it was at the start of the frame, so the sign test after input can
	/// detect a crossing.
	/// </summary>
	float off2;
	void Start () {
		Rott=new GameObject();
		Rott.tag="Rottt";
		Rott.name="Rott";
		Rott.transform.position=new Vector3(0,1,0);
		// Overwrites save.txt in the working directory with the loaded level index minus one on
		// every start.
		StreamWriter writer = new StreamWriter("save.txt");
		writer.WriteLine(Application.loadedLevel-1);
		writer.Flush();
		writer.Close();
		if(Application.loadedLevel==2){
			offset=0f;	
		}
		// Keeps only the first IsMenu object, moved to the origin, and destroys any later ones.
		GameObject[] menus=GameObject.FindGameObjectsWithTag("IsMenu");
		for(int i=0;i<menus.Length;i++){
				if(menus.Length>1 && i>0){
					Destroy(menus[i]);
				}else{
					menus[i].transform.position=Vector3.zero;
				}
		}
		if(clJahat==1){
			first=true;
		}else{
			first=false;
		}
	}
	/// <summary>
	/// Returns true only when the BOX nearest the chosen marker (l when LeftorRight is true,
	/// otherwise r) is close to it; with no BOX objects it returns false, so no movement happens.
	/// </summary>
	bool canGo(bool LeftorRight){
		GameObject[] BOXES=GameObject.FindGameObjectsWithTag("BOX");
		float distance=Mathf.Infinity;
		Vector3 sides=Vector3.zero;
		if(LeftorRight){sides=l.transform.position;}else{sides=r.transform.position;}
		int closestInt=-1;
		for(int i=0;i<BOXES.Length;i++){
			Vector3 diff=BOXES[i].transform.position-sides;
			float curDistance=diff.sqrMagnitude;
			
			if(curDistance<distance){
				distance=curDistance;
				closestInt=i;

			}
		}
		if (closestInt==-1){
			return false;	
		}
		if(LeftorRight){
			Vector3 distL=l.transform.position-BOXES[closestInt].transform.position;
			// Both thresholds are squared: left allows about 1.73 units and right, below, about
			// 1.41.
			if(distL.sqrMagnitude>3){
				return false;	
			}
			return true;
		}
		if((r.transform.position-BOXES[closestInt].transform.position).sqrMagnitude>2){
			return false;	
		}
		return true;
	}
	void Update () {
		// While a menu object sits above y 0.1, the whole update is skipped.
		if(GameObject.FindGameObjectWithTag("IsMenu")!=null){
			Vector3 menuPosition=GameObject.FindGameObjectWithTag("IsMenu").transform.position;
			if(menuPosition.y>0.1f)return;
		}
		if(jahat>0){
			Rott.transform.position=new Vector3(0,1,0);
		}else{
			Rott.transform.position=new Vector3(0,-1,0);
		}
		off2=offset;
		// rotJahat is reset every frame, so the end pieces only spin while an allowed move key is
		// held.
		rotJahat=0;
			if(Input.GetKeyDown(KeyCode.T)){
				print("closed = "+closed);
				print("offset = "+offset);
				print("clJahat = "+clJahat);
				print("jahat = "+jahat);
				print("rotJahat = "+rotJahat);
				print("open = "+open);
				print("openn = "+openn);
			}
			if(Input.GetKeyDown(KeyCode.A)){
				print(closed);
				print(offset);
				print(clJahat);
			}
		// Movement runs only while FLAG is at the origin. When openn is set, the next direction
		// press only clears it, and holding both directions does nothing.
		if(FLAG.transform.position!=new Vector3(0,0,0)){}else
		if(openn){
			if(Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow)){
				openn=false;
			}
		}else
		if((Input.GetKey(KeyCode.D) ||  Input.GetKey(KeyCode.RightArrow)) && (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))){}else
		if(Input.GetKey(KeyCode.D) ||  Input.GetKey(KeyCode.RightArrow)){
			if(canGo(false)){
				// Speed ramps up at 4 per second toward 4. When the move is blocked or no key is
				// held, it drops at 20 per second while above 2, so it can end slightly under 2.
				if(speed<4){speed+=Time.deltaTime*4;}
				if(offset>=1f && clJahat==-1){closed=false;}
				rotJahat=1;
				// When fully collapsed on the side matching the key, the body slides whole at
				// speed instead of stretching.
				if(offset==1 && clJahat==1){this.transform.position +=new Vector3(0,0,Time.deltaTime*speed);}else{
					CL.renderer.material.mainTextureOffset+=new Vector2(Time.deltaTime*0.06f*speed,1);
					CR.renderer.material.mainTextureOffset+=new Vector2(Time.deltaTime*0.06f*speed,1);
					if(open){jahat=1;;open=false;}
					if(jahat==1){
						this.transform.position +=new Vector3(0,0,Time.deltaTime*0.4f*speed);
						// Offset changes at a tenth of speed per second; at speed 2 that is 0.2
						// per second, so going from 0 to 1 takes about 5 seconds.
						offset+=Time.deltaTime*0.1f*speed;
					}else{
						this.transform.position +=new Vector3(0,0,Time.deltaTime*0.4f*speed);
						offset-=Time.deltaTime*0.1f*speed;
						renderer.material.mainTextureOffset=new Vector2(0,offset);
					}
					
					if(offset>1){
						closed=true;
						clJahat=1;
						offset=1;
					}
				}
			}else if(speed>2){speed-=Time.deltaTime*20f;}
		}else
		if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)){
			if(canGo(true)){
				if(speed<4){speed+=Time.deltaTime*4;}
				if(offset>=1f && clJahat==1){closed=false;}
				rotJahat=-1;
				if(offset==1 && clJahat==-1){this.transform.position -=new Vector3(0,0,Time.deltaTime*speed);}else{
					CL.renderer.material.mainTextureOffset-=new Vector2(Time.deltaTime*0.06f*speed,1);
					CR.renderer.material.mainTextureOffset-=new Vector2(Time.deltaTime*0.06f*speed,1);
					if(open){jahat=-1;open=false;}
					if(jahat==-1){
						this.transform.position -=new Vector3(0,0,Time.deltaTime*0.4f*speed);

						offset+=Time.deltaTime*0.1f*speed;
						renderer.material.mainTextureOffset=new Vector2(0,offset);
					}else{
						this.transform.position -=new Vector3(0,0,Time.deltaTime*0.4f*speed);
						offset-=Time.deltaTime*0.1f*speed;
					}
					
					if(offset>1){
						closed=true;
						clJahat=-1;
						offset=1;
					}
				}
				// On the first allowed left move after starting with clJahat 1, the state is reset
				// to closed on that side with offset 1.
				if(first){
					jahat=-1;
					clJahat=1;
					closed=true;
					first=false;
					jahat=1;
					rotJahat=0;
					offset=1f;
					open=false;
					openn=false;
				}
			}else if(speed>2){speed-=Time.deltaTime*20f;}
		}else{
			if(speed>2){speed-=Time.deltaTime*20f;}
		}
		// Mathf.Sign returns 1 for zero, so a crossing is seen when offset goes from zero or
		// positive to negative. open then lets the next press choose jahat, and offset snaps to 0
		// unless it began the frame at 0.
		if(Mathf.Sign(offset)!=Mathf.Sign(off2)){
			open=true;
			if(off2!=0){
			offset=0;
			renderer.material.mainTextureScale=new Vector2(1,1);
			renderer.material.mainTextureOffset=new Vector2(0,0);
			}
		}
		// The end piece on the growing side gets scale 0; with jahat 1, CL is 0 and CR takes
		// offset.
		float scaleL=offset;
		if(jahat==-1){scaleL=0;}
		float scaleR=offset;
		if(jahat==1){scaleR=0;}
		CL.transform.localScale=new Vector3(scaleR,1,scaleR);
		CR.transform.localScale=new Vector3(scaleL,1,scaleL);
		// The texture width works out to 0.2 times offset.
		CL.renderer.material.mainTextureScale=new Vector2(0.2f-((1-offset)*0.2f),1);
		CR.renderer.material.mainTextureScale=new Vector2(0.2f-((1-offset)*0.2f),1);
		// The spin rate is rotJahat*speed*70 degrees per second, for example 140 at speed 2.
		CL.transform.Rotate(new Vector3(0,rotJahat*speed*Time.deltaTime*70f,0));
		CR.transform.Rotate(new Vector3(0,rotJahat*speed*Time.deltaTime*70f,0));
		CL.transform.position=new Vector3(CL.transform.position.x,this.transform.position.y+0.516528f-(1-offset)/2,this.transform.position.z+
		this.transform.localScale.z/2);
		// CR reuses CL's x, so both stay aligned at opposite z ends of the body.
		CR.transform.position=new Vector3(CL.transform.position.x,this.transform.position.y+0.516528f-(1-offset)/2,this.transform.position.z-
		this.transform.localScale.z/2);
		// The length is size*(1-offset): offset 0 gives 8 and offset 1 gives 0.
		this.transform.localScale=new Vector3(this.transform.localScale.x,this.transform.localScale.y,size*(1-offset));
		renderer.material.mainTextureScale=new Vector2(1,1*(1-offset));
	}
}
