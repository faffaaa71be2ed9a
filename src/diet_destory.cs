using UnityEngine;

public class diet_destory : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Removes this short-lived effect object ten seconds after it starts updating.
        Destroy(this.gameObject, 10.0f);
	}
}
