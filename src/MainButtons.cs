using UnityEngine;

public class MainButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
			
	}

	/// <summary>
	/// Empty body, so a button wired to Btn_Play has no effect.
	/// </summary>
	public void Btn_Play()
	{
	}
}
