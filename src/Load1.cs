using UnityEngine;
using System;
using System.IO;


/// <summary>
/// Main menu loader; creates a persistent "khar" marker on first load and clears "delete"-tagged
/// objects on later visits.
/// </summary>
public class Load1 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	if(GameObject.FindGameObjectWithTag("khar")==null){
			GameObject g=new GameObject(); g.tag="khar";DontDestroyOnLoad(g);
		}else{foreach(GameObject g in GameObject.FindGameObjectsWithTag("delete")){DestroyImmediate(g);
				}}
	}
	public void LoadLevel() {
		
		// save.txt holds the level number, its scene index minus 1; a non-numeric line throws.
		if (System.IO.File.Exists(@"save.txt")) {
									StreamReader reader = new StreamReader("save.txt");
									string s = reader.ReadLine();

									int L=Convert.ToInt16(s);
			
									reader.Close();
			Application.LoadLevel(L+1);
		}else{
			Application.LoadLevel(Application.loadedLevel+1);
		}
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
