using UnityEngine;



/// <summary>
/// This component is empty and does nothing.
/// </summary>
public class C_GameGuiMoving : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
