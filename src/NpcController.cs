/*
 * Wandering NPC that walks its NavMeshAgent to a random object tagged Spawn and drives the
 * Animator's Speed from its velocity. Once PathDone reports arrival, Update picks a new spawn.
 * Death marks it dead and turns its capsule into a trigger.
 */
using UnityEngine;

public class NpcController : MonoBehaviour {

	Animator animator;

	public GameObject blood_damage;
	public GameObject blood_final;
	public float speed;

	public bool IsDeath = false;
	GameObject[] spawns;
	

	UnityEngine.NavMeshAgent navmesh;
	Animator animcontroler;
	CapsuleCollider collider;

	bool NavMeshDone = false;
	// Use this for initialization
	void Start () {
		animcontroler = GetComponent<Animator> ();
		animator = GetComponent<Animator> ();
		spawns = GameObject.FindGameObjectsWithTag ("Spawn");
		navmesh = GetComponent<UnityEngine.NavMeshAgent> ();
		StartNavMesh ();
		collider= GetComponent<CapsuleCollider>();
		InvokeRepeating ("PathDone", 3, 3);
	}
	public void Death(){
		this.IsDeath = true;
		this.collider.isTrigger = true;
	}
	public void StartNavMesh(){
		navmesh.SetDestination (spawns [Random.Range (0, spawns.Length)].transform.position);
		navmesh.Resume ();
	}
	void AnimSpeedChange(float speed){
		animcontroler.SetFloat ("Speed", speed);
	}
	public void StopNavMesh(){
		navmesh.Stop ();
		Debug.Log (navmesh.speed);
	}
	// Update is called once per frame
	void Update () {
		PathDone ();
		// Speed is velocity relative to the speed field; for example, 1.5 / 3 gives 0.5.
		AnimSpeedChange (navmesh.velocity.magnitude/speed);
		if (NavMeshDone) {
			StartNavMesh ();
			NavMeshDone = false;
		}
	}
	public void Attack (string animation) {
		animator.SetTrigger(animation);
	}
	void PathDone(){
		if (!navmesh.pathPending) {
			if (navmesh.remainingDistance <= navmesh.stoppingDistance) {
				// Arrival needs no pending path, remaining distance within stopping distance, and
				// either no path or a standstill.
				if (!navmesh.hasPath || navmesh.velocity.sqrMagnitude == 0f) {
					NavMeshDone = true;
				}
			}
		}
	}


}
