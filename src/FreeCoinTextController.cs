using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class FreeCoinTextController : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // The amount suffix is added untranslated, so it reads the same in every language.
        GetComponent<Text>().text = ScriptLocalization.Get("Free Coin In", false) + " 50M";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
