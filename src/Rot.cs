using UnityEngine;

public class Rot : MonoBehaviour {
	// Use this for initialization
	public float f = 5f;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about local x at f degrees per second, independent of frame rate.
		transform.Rotate (new Vector3 (Time.deltaTime * f, 0, 0));
	}
}
