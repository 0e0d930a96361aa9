using UnityEngine;

/// <summary>
/// Holds four plain floats; nothing shown here reads or writes them.
/// </summary>
public class mydragContainer : MonoBehaviour {
    public float gx;
    public float gy;
    public float lx;
    public float ly;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
