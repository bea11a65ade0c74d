using UnityEngine;

public class rotateAround : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Same small step every frame, so spin speed follows frame rate.
        transform.RotateAround(Vector3.up,0.005f);
	}
}
