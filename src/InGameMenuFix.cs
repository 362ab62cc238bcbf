using UnityEngine;

/// <summary>
/// After 0.35 seconds, m=1 reloads the current level, m=2 returns to level 1.
/// </summary>
public class InGameMenuFix : MonoBehaviour {
	float time1;
	public int m;
	// Use this for initialization
	void Start () {
	time1=Time.timeSinceLevelLoad;
	}
	
	// Update is called once per frame
	void Update () {
	if(Time.timeSinceLevelLoad-time1>0.35f){
			if(m==1){
				GameObject g =new GameObject();
				// The "khar2" marker tells MenuCarpet2 to rebuild its menu carpet after the
				// reload.
				g.tag="khar2";
				DontDestroyOnLoad(g);
			
				Application.LoadLevel(Application.loadedLevel);
				}
		if(m==2){
				
				Application.LoadLevel(1);
			}
		}
	}
}
