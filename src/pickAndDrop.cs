/*
 * Handles a bus stopping at tagged parking triggers to load or unload passenger groups. Entering a
 * loading spot (parking1, parking2) or an unloading spot (parking10, parking11) disables that
 * trigger, hides its parent marker, freezes the bus by making its Rigidbody kinematic and snaps it
 * onto the spot. It then starts a timed coroutine that releases the bus. Loading adds group sizes
 * to passangerCounter, and once that reaches pCounter the unload spots appear. Unloading subtracts
 * group sizes from pCounter and, at zero or below, shows the success dialog.
 */
using UnityEngine;
using System.Collections;

public class pickAndDrop : MonoBehaviour {


	/// <summary>
	/// Passengers needed before unloading opens. The unload coroutines also count it down, so
	/// during unloading it holds the number still to drop off.
	/// </summary>
	public int pCounter;
	/// <summary>
	/// Running total of loaded passengers, checked against pCounter after each load.
	/// </summary>
	int passangerCounter=0;

	public GameObject[] passangersLP1=new GameObject[0];
	public GameObject[] passangersLP2=new GameObject[0];
	public GameObject[] passangersUP1=new GameObject[0];
	public GameObject[] passangersUP2=new GameObject[0];
	/// <summary>
	/// Unload spots, activated only once enough passengers are loaded.
	/// </summary>
	public GameObject[] UnLoadParkings=new GameObject[0];


	// Use this for initialization
	void Start () {
		passangerCounter=0;
	
	}
	
	// Update is called once per frame
	void Update () {




	
	}

	

	void OnTriggerEnter(Collider col)
	{

		// Only the entered trigger's tag picks the branch, and triggers with other tags are
		// ignored. Because each spot's collider is disabled on entry, each spot fires once.
		if(col.GetComponent<Collider>().tag=="parking1")
		{
			
			col.GetComponent<Collider>().enabled=false;
			col.GetComponent<Collider>().transform.parent.tag="done";
			col.GetComponent<Collider>().transform.parent.GetComponent<MeshRenderer>().enabled=false;
			
			transform.GetComponent<Rigidbody>().isKinematic=true;
			// Takes only the spot's x and z and keeps the bus's own height, so the bus is not
			// lifted or sunk.
			transform.position=new Vector3(col.GetComponent<Collider>().transform.position.x,transform.position.y,col.GetComponent<Collider>().transform.position.z);
			transform.rotation=col.GetComponent<Collider>().transform.rotation;
			for(int i=0;i<=passangersLP1.Length-1;i++)
			{
				
				// Enabling the character script and walk animation sets the waiting group moving.
				// The group is hidden after the dealy1 wait.
				passangersLP1[i].GetComponent<CharterScript>().enabled=true;
				
				passangersLP1[i].GetComponent<Animation>().CrossFade("walk");

				
			}
			
			StartCoroutine("dealy1");	
			
			
		}
		
		else if(col.GetComponent<Collider>().tag=="parking2")
		{
			col.GetComponent<Collider>().enabled=false;
			col.GetComponent<Collider>().transform.parent.tag="done";
			col.GetComponent<Collider>().transform.parent.GetComponent<MeshRenderer>().enabled=false;
			
			transform.GetComponent<Rigidbody>().isKinematic=true;
			transform.position=new Vector3(col.GetComponent<Collider>().transform.position.x,transform.position.y,col.GetComponent<Collider>().transform.position.z);
			transform.rotation=col.GetComponent<Collider>().transform.rotation;
			for(int i=0;i<=passangersLP2.Length-1;i++)
			{
				
				passangersLP2[i].GetComponent<CharterScript>().enabled=true;
				
				passangersLP2[i].GetComponent<Animation>().CrossFade("walk");
				
			}
			StartCoroutine("dealy2");
		}
		
		
		else if(col.GetComponent<Collider>().tag=="parking10")
		{
			col.GetComponent<Collider>().enabled=false;
			col.GetComponent<Collider>().transform.parent.tag="done";
			col.GetComponent<Collider>().transform.parent.GetComponent<MeshRenderer>().enabled=false;
			
			transform.GetComponent<Rigidbody>().isKinematic=true;
			transform.position=new Vector3(col.GetComponent<Collider>().transform.position.x,transform.position.y,col.GetComponent<Collider>().transform.position.z);
			transform.rotation=col.GetComponent<Collider>().transform.rotation;
		
			col.GetComponent<Collider>().enabled=false;
			for(int i=0;i<=passangersUP1.Length-1;i++)
			{
				// Unload groups start inactive and are switched on here, while load groups already
				// exist and only get enabled.
				passangersUP1[i].SetActive(true);
			}
			StartCoroutine("dealy10");
		}
		
		else if(col.GetComponent<Collider>().tag=="parking11")
		{
			
			col.GetComponent<Collider>().enabled=false;
			col.GetComponent<Collider>().transform.parent.tag="done";
			col.GetComponent<Collider>().transform.parent.GetComponent<MeshRenderer>().enabled=false;
			
			transform.GetComponent<Rigidbody>().isKinematic=true;
			transform.position=new Vector3(col.GetComponent<Collider>().transform.position.x,transform.position.y,col.GetComponent<Collider>().transform.position.z);
			transform.rotation=col.GetComponent<Collider>().transform.rotation;
			
			col.GetComponent<Collider>().enabled=false;
			for(int i=0;i<=passangersUP2.Length-1;i++)
			{
				passangersUP2[i].SetActive(true);
			}
			StartCoroutine("dealy11");
		}
		
	}
	

	
	
	IEnumerator dealy1()
	{
		// The count is added before the wait. Example: pCounter 8 with load groups of 5 and 3
		// gives a total of 8 after the second stop, which meets pCounter and opens the unload
		// spots.
		passangerCounter+=passangersLP1.Length;
		yield return new WaitForSeconds(6);
		// Releases the bus only after the six-second boarding pause.
		transform.GetComponent<Rigidbody>().isKinematic=false;
		
		for(int i=0;i<=passangersLP1.Length-1;i++)
		{
			
			passangersLP1[i].SetActive(false);

		}
		if(passangerCounter>=pCounter)
		{
			for(int i=0;i<=UnLoadParkings.Length-1;i++)
			{
				UnLoadParkings[i].SetActive(true);
			}
		}
	}

	
	IEnumerator dealy2()
	{
		passangerCounter+=passangersLP2.Length;
		yield return new WaitForSeconds(6);
		transform.GetComponent<Rigidbody>().isKinematic=false;

		for(int i=0;i<=passangersLP2.Length-1;i++)
		{
			passangersLP2[i].SetActive(false);
			
		}
		if(passangerCounter>=pCounter)
		{
			for(int i=0;i<=UnLoadParkings.Length-1;i++)
			{
				UnLoadParkings[i].SetActive(true);
			}
		}
	}
	
	
	IEnumerator dealy10()
	{
		// Example: pCounter 8 with unload groups of 5 and 3 gives 8-5=3, then 3-3=0, so
		// levelComplete starts after the second stop's ten-second wait.
		pCounter-=passangersUP1.Length;
		yield return new WaitForSeconds(10);
		for(int i=0;i<=passangersUP1.Length-1;i++)
		{
			// Stops the group's movement script and returns it to idle after the wait.
			passangersUP1[i].GetComponent<CharterScript>().enabled=false;
			
			passangersUP1[i].GetComponent<Animation>().CrossFade("idle");

		}
		
		
		transform.GetComponent<Rigidbody>().isKinematic=false;
		if(pCounter<=0)
		{
			StartCoroutine("levelComplete");
		}
	}
	
	
	IEnumerator dealy11()
	{
		pCounter-=passangersUP2.Length;
		yield return new WaitForSeconds(10);
		for(int i=0;i<=passangersUP2.Length-1;i++)
		{
			passangersUP2[i].GetComponent<CharterScript>().enabled=false;
			
			passangersUP2[i].GetComponent<Animation>().CrossFade("idle");
			
		}
		
		
		transform.GetComponent<Rigidbody>().isKinematic=false;
		if(pCounter<=0)
		{
			StartCoroutine("levelComplete");
		}
	}
	
	
	
	
	
	
	IEnumerator levelComplete()
	{
		yield return new WaitForSeconds(0.5f);
		// Expects a GameDialogs component on the object tagged MainCamera.
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
	





}
