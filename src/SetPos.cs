using UnityEngine;

public class SetPos : MonoBehaviour
{
    public GameObject G;

	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update () {
	    // GetKeyDown is true only on the frame a key is pressed, not while it is held.
	    if (Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.U))
	    {
	    }

	}
}
