/*
 * Picks one of six assigned sprites at random on Start and sets it as this object's Image sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class randomBackground : MonoBehaviour {

    public Sprite fon1, fon2, fon3, fon4, fon5, fon6;

    List<Sprite> fonList = new List<Sprite>();

	// Use this for initialization
	void Start () {
        fonList.Add(fon1);
        fonList.Add(fon2);
        fonList.Add(fon3);
        fonList.Add(fon4);
        fonList.Add(fon5);
        fonList.Add(fon6);

        // With int arguments, Random.Range excludes the upper bound, so i is 0..5.
        int i = Random.Range(0, fonList.Count);
        GetComponent<Image>().sprite = fonList[i];
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
