using UnityEngine;

/// <summary>
/// Sizes a flat grid to 2x by 2y and tiles the texture x by y times.
/// </summary>
public class Grid : MonoBehaviour {
	public float x;
	public float y;
	public float z;

	// Use this for initialization
	void Start () {
		transform.localScale=new Vector3(0,y*2,x*2);
		renderer.material.mainTextureScale=new Vector2(x,y);
		renderer.material.mainTextureOffset=new Vector2(z,z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
