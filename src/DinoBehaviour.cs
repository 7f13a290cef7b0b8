using UnityEngine;

public class DinoBehaviour : MonoBehaviour {
	
	public Transform AttackPos; 
	public NavMeshAgent mNavMeshAgent;
	private bool isonetime = false;
	private bool isNavMesh = false;
	
	private AudioScript mAudioScript;
	
	public GameObject Player;

	public  GameObject MainCamera;	
	public  GameObject SideCamera;
	

	// Use this for initialization
	void Start (){
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		
		
	}
	
	// Update is called once per frame
	void Update (){
		
		
		float mDistance = Vector3.Distance(GameObject.Find("Motorbike1").transform.position, gameObject.transform.position);
		
		if (mDistance < 50 && !StaticVariables.BiteTime) {
			// Latches on the first approach within 50 units. The chase then continues at any
			// distance until a bite clears it for the rest of the level.
			isonetime = true;
		}
		
		
		if (isonetime && StaticVariables.GameStart) {
			gameObject.animation.Play("run");
			
			GetComponent<NavMeshAgent>().destination = GameObject.Find("Motorbike1").transform.position;
			
		}

		
		//Anim Idle playing
		if (!isNavMesh)
			if (!mNavMeshAgent.pathPending){
			
				// Idles only once the path is computed, the agent is within stopping distance, and
				// it has no path or has stopped.
				if (mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance){
					
					if (!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0.0f){
						
						gameObject.animation.Play("idle");
						
					}
				}
			}
	
		
	}
	
	
	void OnTriggerEnter(Collider col){
		
		if ( col.gameObject.tag == "Player" ){
			isonetime = false;
			// Invoke counts scaled time, so at 0.5 a 2 s bite calls ObjFailNow after 4 real
			// seconds, as the slowed clip ends.
			Time.timeScale = 0.5f;
			StaticVariables.BiteTime = true;
			GameObject.Find("Main Camera").GetComponent<Camera>().enabled = false;
			SideCamera.SetActive(true);
			gameObject.animation.Play ( "bite" );
			Invoke("ObjFailNow", gameObject.animation["bite"].length);
			
		}
		
	}
	void ObjFailNow(){
		GameObject.Find("MainScript").GetComponent<MainScript>().SendMessage("ShowObjFail");
	}
	
	
	
	
}
