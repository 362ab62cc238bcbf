/*
 * Spins at 20 degrees per second; once hale plays its audio, x and z shrink at 0.2 per second
 * while x stays positive.
 */
using UnityEngine;

public class key : MonoBehaviour {
	bool koochik=false;
	void Start () {
	
	}

	void Update () {
		transform.Rotate(0, Time.deltaTime*20, 0);
		print("size ="+transform.localScale );
		if(transform.localScale.x>0 && koochik){
			transform.localScale-=new Vector3(1,0,1)*Time.deltaTime*0.2f;	
		}
	}
	void hale(){
		audio.Play();
		koochik=true;
	}
}
