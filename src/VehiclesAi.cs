/*
 * Patrols a NavMeshAgent between random points in AllDestinations. On reaching a point it stops,
 * waits a random whole number of seconds, and then picks the next point. Static enemies skip
 * patrolling.
 */
using UnityEngine;

public class VehiclesAi : MonoBehaviour {
	public Transform[] AllDestinations;
	public AnimationClip[] StaticAnimations;
	private NavMeshAgent navAgent;

	private Transform currentDest;
	private bool getInDestSelection;
	public float patrolspeed = 1.5f;
	public float patrolPointDist = 3;
	public int patrolPointLeastDelay;
	public int patrolPointMostDelay;

	public bool playerDead;
	private int myHealth;
	private int index;
	private GameObject target;
	private bool doTurn;
	public GameObject firePos;
	public bool isStaticEnemy;
	private float myTimer;

	// Use this for initialization
	void Start () 
	{
		playerDead = false;
		myHealth = 3;
		// Static enemies never get a destination, so Update returns at the null check and they
		// never move.
		if(!isStaticEnemy)
		Invoke("SelectFirstDest",0);
		
		navAgent = gameObject.GetComponent<NavMeshAgent>();
		navAgent.speed = patrolspeed;
		index = 0;
		doTurn = false;
		myTimer = 0;
			}

	// Update is called once per frame
	void Update ()
	{
		target = GameObject.Find("Player");
		if(doTurn)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position),Time.deltaTime * 3f);
			transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0);
		}

		if(currentDest == null)
			return;

		// getInDestSelection makes this run once per arrival. It is cleared here and set only by
		// SelectFirstDest, so while waiting neither branch runs and the agent stays stopped.
		if(Vector3.Distance(transform.position,currentDest.position) <= patrolPointDist && getInDestSelection)
		{
			// The integer Random.Range excludes the upper bound, so least 2 and most 5 give a wait
			// of 2, 3 or 4 seconds.
			Invoke("SelectFirstDest",Random.Range(patrolPointLeastDelay,patrolPointMostDelay));
			getInDestSelection = false;
			navAgent.Stop (true);
		}
		else if(Vector3.Distance(transform.position,currentDest.position) > patrolPointDist)
		{
			navAgent.Resume ();
			navAgent.speed  = patrolspeed;
			navAgent.destination = currentDest.position;
			doTurn = false;
		}
	}

	void SelectFirstDest ()
	{	
		// The point just reached can be picked again; the next Update is then already in range and
		// schedules another pick.
		currentDest = AllDestinations[Random.Range(0,AllDestinations.Length)];
		getInDestSelection = true;
	}
}
