using UnityEngine;

/// <summary>
/// Sits on the main camera; fadeOut darkens the overlay gu, as MenuCarpet fades its own.
/// </summary>
public class Fade : MonoBehaviour {
	public GameObject gu;
	bool fade;
	void fadeOut(){
		fade=true;
	}
	
	// Update is called once per frame
	void Update () {
		if(fade && gu.guiTexture.color.a<1){gu.guiTexture.color+=new Color(0,0,0,(Time.deltaTime*0.9f));}
	}
}
