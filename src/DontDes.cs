using UnityEngine;

/// <summary>
/// Survives scene loads; gets retagged "delete" once a "khar" marker exists, so Load1 can destroy
/// it.
/// </summary>
public class DontDes : MonoBehaviour {
	int level;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.tag!="IsMenu"){
			if(GameObject.FindGameObjectWithTag("khar")!=null){transform.tag="delete";}}
		level=Application.loadedLevel;
	}
}
