using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Only holds five destination references set in the Inspector; it has no behaviour.
/// </summary>
public class TargetPod : MonoBehaviour {
	public GameObject destination1;
	public GameObject destination2;
	public GameObject destination3;
	public GameObject destination4;
	public GameObject destination5;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
