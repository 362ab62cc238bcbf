/*
 * Keeps two music sources alive across level loads. Play starts both with u muted, and Update
 * swaps which one is heard when the game crosses between levels below 2 and levels 2 and above.
 */
using UnityEngine;

public class dontdestroy : MonoBehaviour {
	int level;
	public AudioSource u;
	public AudioSource u2;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this);
		Play ();
	}
	

	public void Play(){
		u.Play ();
		u.volume = 0f;
		u2.Play();
	}

	bool m1 = false;
	bool m2 = false;

	// Update is called once per frame
	void Update () {	
		// Going from below level 2 to level 2 or above fades u2 out at one volume unit per second,
		// then restarts u at full volume; m2 does the reverse.
		if (level!= Application.loadedLevel)
					if (Application.loadedLevel > 1)
						if (level < 2)
						    m1 = true;
		if (m1){
		if(u2.volume>0.1f)
			u2.volume -= Time.deltaTime;
		else{
			u2.volume = 0f;
			m1 = false;
			u.volume = 1f;
			u.Play();}
		}
		if (level!= Application.loadedLevel)
			if (Application.loadedLevel < 2)
				if (level > 1)
					m2 = true;
		if(m2){
			if(u.volume>0.1f)
				u.volume -= Time.deltaTime;
			 else{
				u.volume = 0f;
				m2 = false;
				u2.volume = 1f;
				u2.Play();}
		}
		level = Application.loadedLevel;
	}
}
