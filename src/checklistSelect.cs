/*
 * Counts clicks on three pizza-tagged objects into static counters. A click on the cash-counter
 * tag shows the sedan, its camera and a canvas, and one second later releases the sedan from
 * kinematic mode. Start zeroes the counters and the "expns" preference, writes myCash 500 and
 * levelbonus 100 only once per run, and shows the balance.
 */
using UnityEngine;
using System.Collections;

public class checklistSelect : MonoBehaviour {


	public Camera cam;
	private RaycastHit hit;
	/// <summary>
	/// Because this flag is static, it survives scene reloads, so later starts keep the saved cash
	/// instead of resetting it to 500.
	/// </summary>
	private static bool cashcheck = false;
	public static int countsmallpiza = 0;
	public static int countMediumpiza = 0;
	public static int countlargepiza = 0;

	int counter =0;
	public GameObject check1;
	public GameObject check2;
	public GameObject check3;
	public GameObject car;
	public GameObject gamecontroll;
	public GameObject txtwrongitem;
	public GameObject carsedan;
	public GameObject cameracar;
	public GameObject canvas;
	private Ray ray;
	public TextMesh cbalance;
	public TextMesh expense;
	// Use this for initialization
	void Start () 
	{
		countsmallpiza = 0;
		countMediumpiza = 0;
		countlargepiza = 0;
		PlayerPrefs.SetInt ("expns",0);
		if (!cashcheck) 
		{
			PlayerPrefs.SetInt ("myCash", 500);
			PlayerPrefs.SetInt ("levelbonus", 100);
			cashcheck = true;
		}
		// The balance text is written on every start, so a reloaded shop shows the saved cash.
		cbalance.text = PlayerPrefs.GetInt ("myCash").ToString ();

	
	}
	
	// Update is called once per frame
	void Update () 
	{

  ray = cam.ScreenPointToRay(Input.mousePosition);

  if (Input.GetMouseButtonDown (0)) 
		{

   if (Physics.Raycast (ray, out hit)) 
			{
				// Each tag is checked separately, so a click adds one only to the counter that
				// matches its tag.
				if(hit.collider.tag=="pizza1")
					{
						countsmallpiza++;
						print("Total Number of Small Pizza"+countsmallpiza);
						
					}
				if(hit.collider.tag=="pizza2")
					{
						countMediumpiza++;
						print("Total Number of MediuumPizza"+countMediumpiza);
						
					}
				
				if(hit.collider.tag=="pizza3")
					{
						countlargepiza++;
						print("Total Number of Large Pizza"+countlargepiza);
						
					}
				if(hit.collider.tag=="gotocashcounter")
					{
						
						carsedan.SetActive(true);
						cameracar.SetActive(true);
						canvas.SetActive(true);
						StartCoroutine("iskin");


					}

			}


   		
		}
	
	}

	IEnumerator rankok()
	{
		
		yield return new WaitForSeconds(1.5f);
		car.SetActive(true);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget00");
		car.GetComponent<Rigidbody>().isKinematic=false;
		car.GetComponent<CarController>().enabled=true;
		car.GetComponent<Rotation>().enabled=true;
		car.GetComponent<heicalcollision>().enabled=true;
		gamecontroll.SetActive(true);

				
	} 

	IEnumerator wrongselect()
	{

		
		yield return new WaitForSeconds(1);
		txtwrongitem.SetActive(false);
	}

	/// <summary>
	/// Holds the newly shown sedan still for one second before physics act on it.
	/// </summary>
	IEnumerator iskin()
	
	{
		yield return new WaitForSeconds(1);
		carsedan.transform.GetComponent<Rigidbody>().isKinematic=false;

	}
}
