/*
 * Handles the player vehicle's collisions. Any hit other than ground or parking vibrates the
 * device and, when tag is 1, removes one life icon. Losing the last icon, or hitting a civilian or
 * passenger, starts levelFailed. That coroutine disables the controls and radar, switches to the
 * main camera, freezes the body, then shows the fail dialog and pauses. Hitting a "cars" object
 * disables its CharterScript and re-enables one traficCars entry three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

public class heicalcollision : MonoBehaviour 
{
	RaycastHit hit;
	public GameObject carcontrol;
	public GameObject cartitlecontrolbutton;
	public GameObject carcamera;
	
	public TextMesh levelFailText;
	
	public TextMesh curentbalval;
	
	public TextMesh totalbalval;
	
	public TextMesh lvlbonusval;
	
	/// <summary>
	/// Only the value 1 makes hits cost lives; this int is separate from the GameObject tag string
	/// read from colliders.
	/// </summary>
	public int tag;
	
	public GameObject[] playerLife;
	
	public GameObject[] traficCars = new GameObject[0];
	
	public AudioClip completeSound;
	public AudioClip crash;
	
	/// <summary>
	/// Selects the icon hidden in playerLife[lifeCount-1], so it must stay between 1 and
	/// playerLife.Length.
	/// </summary>
	public int lifeCount;
	public AudioClip failSound;

	int life = 150;
	Camera cam;

	/// <summary>
	/// Set when the last life is lost, so later hits skip the life branch until OnCollisionExit
	/// clears it.
	/// </summary>
	private bool isCollided = false;
	void Start () 
	{
		GameObject.FindWithTag ("pause").SetActive (true);
		cam = GameObject.FindWithTag ("MainCamera").GetComponent<Camera> ();
	}

	void Update () 
	{

	}

	void OnTriggerExit(Collider col)
	{

	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.GetComponent<Collider>().tag == "cars")
		{
        }
	}
	void OnCollisionEnter(Collision col)
	{
		Debug.Log ("Bus Takra with Cone "+col.collider.name+"jjj"+col.collider.tag);
		if (col.collider.tag != "ground" && col.collider.tag != "parking" && isCollided == false) 
		{
          
            Handheld.Vibrate();
			if(tag == 1)
			{
				life--;
				playerLife[lifeCount-1].SetActive(false);
				// With lifeCount 3, a hit hides playerLife[2] and leaves 2. At 1, it hides
				// playerLife[0], keeps 1 and starts the fail sequence.
				if(lifeCount>1)
				{
					lifeCount--;
				}
				else
					{
					GameObject.FindWithTag("pause").GetComponent<BoxCollider>().enabled = false;
					StartCoroutine("levelFailed");
					isCollided = true;
					}

			}
		}
		if (col.collider.tag == "cars") 
		{

            col.transform.GetComponentInParent<CharterScript>().enabled = false;
			// The hit car's CharterScript number picks traficCars[number-1], so a car with tag 3 is
			// re-enabled through traficCars[2].
			int number = col.collider.gameObject.GetComponentInParent<CharterScript>().tag;
		
			print ("trafic car collided"+number);
			StartCoroutine("addCharterScripttoTraficCar", number);

        }if(col.collider.tag == "civilian")
		{
			levelFailText.text="You have killed a Civilian";
            
			col.collider.gameObject.GetComponent<Animation>().Play("death");
			col.collider.transform.GetComponent<CharterScript>().enabled = false;
			col.collider.transform.GetComponent<BoxCollider>().enabled = false;
			StartCoroutine("levelFailed");
					
		}if(col.collider.tag == "passanger")
		{
			levelFailText.text="You have killed a Passanger";
			col.collider.gameObject.GetComponent<Animation>().Play("death");
			col.collider.transform.GetComponent<CharterScript>().enabled = false;
			col.collider.transform.GetComponent<BoxCollider>().enabled = false;
			StartCoroutine("levelFailed");
		}
	}
	IEnumerator levelFailed()
	{
		carcontrol.SetActive(false);
		cartitlecontrolbutton.SetActive(false);
		this.gameObject.GetComponent<RadarSystem>().enabled = false;
		yield return new WaitForSeconds(0.02F);
		GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled = true;

		carcamera.SetActive(false);
		this.GetComponent<Rigidbody>().isKinematic =true;
		// Passes the eleventh child, so the vehicle needs at least eleven children.
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("hit",gameObject.transform.GetChild(10));
		yield return new WaitForSeconds(4f);

		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();

		// Runs after both waits, because WaitForSeconds uses scaled time and would not finish once
		// timeScale is 0.
		Time.timeScale=0;
        Debug.Log("Bhai g dobara start karo");
    }
	IEnumerator lvlcomplete()
	{

		yield return new WaitForSeconds(9f);
		Time.timeScale=0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();


	}
	
	void OnCollisionExit(Collision col)
	{
		if (col.collider.tag != "ground") 
		{
			// Leaving any non-ground collider, including a parking one, rearms the life branch.
			isCollided = false;
		}
	}

	IEnumerator addCharterScripttoTraficCar(int number)
	{
		yield return new WaitForSeconds(3f);
		traficCars[number-1].GetComponent<CharterScript>().enabled = true;
		
	}
}
