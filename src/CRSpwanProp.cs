/*
 * Spawns prop objects into the scene and switches on the scene's chest boxes one at a time. The
 * single component publishes itself through the static mInstance in Awake, which lets CRTimer and
 * other scripts reach it without a scene lookup. On the server, Update spawns one food prop at a
 * random marker under SpawnPosition/PropPosition, and does this once. SpwanOneProp instead drops a
 * random prop at the character's capsule. Each spawned prop's CRProp is handed to
 * CRSynEvent.GenPropCreateEvent. GenChestBoxProp moves a counter through a fixed list of chest
 * boxes and enables the next box on each call; CRTimer drives it on a repeating timer.
 */
using UnityEngine;

//Description: spwan props or other thing in the game when game start.

public class CRSpwanProp : MonoBehaviour {

	//create prop prefabs instances refrence.
	public GameObject goPropBow;
	public GameObject goPropLadder;
	public GameObject goPropValve;
	public GameObject goPropSword;
	public GameObject goPropClub;
	/// <summary>
	/// goPropFood1 is the only prefab that Update spawns, and SpwanOneProp uses all seven. Each
	/// prefab needs a CRProp component, because the result of GetComponent&lt;CRProp&gt;() goes
	/// straight to GenPropCreateEvent, and it is null when the component is missing.
	/// </summary>
	public GameObject goPropFood1;
	public GameObject goPropFood2;

	private CRPlayer m_CRPlayer;
	/// <summary>
	/// Static handle to the live instance, assigned in Awake and cleared in OnDestroy. CRTimer
	/// calls GenChestBoxProp through it, so it must be set before CRTimer's first invoke.
	/// </summary>
	public static CRSpwanProp mInstance;

	/// <summary>
	/// Once-only latch for the server food spawn in Update. Only Init sets it to false, and Init
	/// runs once, from Start.
	/// </summary>
	private bool bGenProp;

	/// <summary>
	/// Number of GenChestBoxProp calls so far. Its current value picks which chest box is enabled
	/// next.
	/// </summary>
	private int m_PropChestBoxReference;

	/// <summary>
	/// Assigning the handle in Awake rather than Start makes it available to other components'
	/// Start methods and to CRTimer's first call, which comes 5 seconds in.
	/// </summary>
	void Awake() {
		
		mInstance = this;
	}

	//Function.
	private void Init() {
		
		bGenProp = false;
		// Needs an active object named ExampleCharacter that carries a CRPlayer. GameObject.Find
		// returns null when none exists, and the GetComponent call then throws.
		m_CRPlayer = GameObject.Find("ExampleCharacter").GetComponent<CRPlayer>();
		// Starting at 0 makes the first GenChestBoxProp call enable PropChestBox1.
		m_PropChestBoxReference = 0;
		
	}

	// Use this for initialization
	void Start () {
		
		Init();
	}
	
	//one time, spwan one prop in the game world randomly. 
	//this function for the test.
	public void SpwanOneProp() {
		
		//spwan a prop.
		int index = Random.Range(1, 8);
		// The path is looked up on every call, so the prop appears at the capsule's position at
		// that moment. A missing or inactive capsule makes Find return null, and reading its
		// transform throws.
		Vector3 playerPostion = GameObject.Find("ExampleCharacter/Capsule").transform.position;
		// Random.Range with int arguments excludes the upper bound, so index runs from 1 to 7. In
		// order the values pick Bow, Ladder, Valve, Sword, Club, Food1 and Food2; for example, 4
		// spawns the sword.
		switch(index) {
		case 1:
			GameObject go1 = Instantiate(goPropBow, playerPostion, Quaternion.identity) as GameObject;
			// Each branch reports the new prop to CRSynEvent straight after instantiating it, so
			// the sync event always refers to an object that exists.
			CRSynEvent.mInstance.GenPropCreateEvent(go1.GetComponent<CRProp>());
			break;
		case 2:
			GameObject go2 = Instantiate(goPropLadder, playerPostion, Quaternion.identity) as GameObject;
			CRSynEvent.mInstance.GenPropCreateEvent(go2.GetComponent<CRProp>());
			break;
		case 3:
			GameObject go3 = Instantiate(goPropValve, playerPostion, Quaternion.identity) as GameObject;
			CRSynEvent.mInstance.GenPropCreateEvent(go3.GetComponent<CRProp>());
			break;
		case 4:
			GameObject go4 = Instantiate(goPropSword, playerPostion, Quaternion.identity) as GameObject;
			CRSynEvent.mInstance.GenPropCreateEvent(go4.GetComponent<CRProp>());
			break;
		case 5:
			GameObject go5 = Instantiate(goPropClub, playerPostion, Quaternion.identity) as GameObject;
			CRSynEvent.mInstance.GenPropCreateEvent(go5.GetComponent<CRProp>());
			break;
		case 6:
			GameObject go6 = Instantiate(goPropFood1, playerPostion, Quaternion.identity) as GameObject;
			CRSynEvent.mInstance.GenPropCreateEvent(go6.GetComponent<CRProp>());
			break;
		case 7:
			GameObject go7 = Instantiate(goPropFood2, playerPostion, Quaternion.identity) as GameObject;
			CRSynEvent.mInstance.GenPropCreateEvent(go7.GetComponent<CRProp>());
			break;
		default:
			break;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		//spwan props in the game world, for example - medicine bottle.
		if(CRMultiplayerManager.mInstance.myPlayerInfo.mServerOrClient == CRServerOrClient.Server) {
			// Only the server instance spawns here, and clients never do. With mGameRoundTimeRest
			// at 20, 20 − 15 = 5 > 0 and the food spawns. At exactly 15 the result is 0, which
			// fails the strict comparison, so nothing spawns that frame.
			if(!bGenProp && (CRMultiplayerManager.mInstance.mGameRoundTimeRest - 15.0f) > 0f) {
				// The latch is set before the spawn. Every later frame then skips this block, so
				// at most one food prop is created per component lifetime.
				bGenProp = true;
				// Picks one of the 26 scene markers through getRandomPropPosition, so the food's
				// location changes from run to run.
				Vector3 pos = getRandomPropPosition();
				GameObject go = Instantiate(goPropFood1, pos, Quaternion.identity) as GameObject;
				// The prop is reported through the same sync call that SpwanOneProp uses.
				CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());
			}
		}
		
	}

	//Get the random prop spwan position.
	private Vector3 getRandomPropPosition() {
		Vector3 pos = Vector3.zero;
		// An int Random.Range(1, 27) yields 1 to 26, and each value reads the marker with the same
		// number. For example, 7 returns the position of SpawnPosition/PropPosition/Position7.
		// Every marker on these paths must exist and be active, or Find returns null and reading
		// its transform throws.
		int randIndex = Random.Range(1, 27);
		switch(randIndex) {
		case 1:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position1").transform.position;
			break;
		case 2:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position2").transform.position;
			break;
		case 3:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position3").transform.position;
			break;
		case 4:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position4").transform.position;
			break;
		case 5:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position5").transform.position;
			break;
		case 6:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position6").transform.position;
			break;
		case 7:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position7").transform.position;
			break;
		case 8:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position8").transform.position;
			break;
		case 9:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position9").transform.position;
			break;
		case 10:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position10").transform.position;
			break;
		case 11:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position11").transform.position;
			break;
		case 12:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position12").transform.position;
			break;
		case 13:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position13").transform.position;
			break;
		case 14:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position14").transform.position;
			break;
		case 15:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position15").transform.position;
			break;
		case 16:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position16").transform.position;
			break;
		case 17:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position17").transform.position;
			break;
		case 18:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position18").transform.position;
			break;
		case 19:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position19").transform.position;
			break;
		case 20:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position20").transform.position;
			break;
		case 21:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position21").transform.position;
			break;
		case 22:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position22").transform.position;
			break;
		case 23:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position23").transform.position;
			break;
		case 24:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position24").transform.position;
			break;
		case 25:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position25").transform.position;
			break;
		case 26:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position26").transform.position;
			break;
		default:
			pos = GameObject.Find("SpawnPosition/PropPosition/Position1").transform.position;
			break;
		}
		// Vector3 is a struct, so the caller gets a copy of the marker's position. Moving the
		// marker later does not change it.
		return pos;
	}
	
	/// <summary>
	/// CRTimer calls this 5 seconds after its Start and then every 6 seconds. Call n therefore
	/// happens at 5 + 6(n − 1) seconds, which puts the 30th and last box at 179 seconds. This
	/// method has no server check and acts on whichever instance receives the call.
	/// </summary>
	public void GenChestBoxProp() {
		// The counter maps to boxes in a fixed order. Values 0 to 7 enable boxes 1, 8, 6, 7, 5, 3,
		// 4 and 2 in that order. From 8 through 29 the box number is the counter plus one, so 8
		// gives PropChestBox9 and 29 gives PropChestBox30.
		switch(m_PropChestBoxReference) {
		case 0:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox1").GetComponent<BoxCollider>().enabled = true;
			// Each branch turns on the box's BoxCollider so physics and trigger checks see it. It
			// also shows the BeginLooking mesh and hides the EndLooking mesh, which puts the box
			// into its starting look.
			GameObject.Find("PropBoxs/PropChestBox1/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox1/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 1:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox8").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox8/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox8/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 2:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox6").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox6/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox6/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 3:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox7").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox7/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox7/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 4:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox5").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox5/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox5/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 5:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox3").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox3/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox3/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 6:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox4").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox4/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox4/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 7:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox2").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox2/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox2/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 8:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox9").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox9/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox9/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 9:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox10").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox10/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox10/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 10:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox11").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox11/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox11/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 11:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox12").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox12/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox12/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 12:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox13").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox13/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox13/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 13:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox14").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox14/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox14/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 14:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox15").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox15/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox15/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 15:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox16").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox16/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox16/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 16:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox17").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox17/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox17/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 17:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox18").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox18/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox18/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 18:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox19").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox19/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox19/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 19:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox20").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox20/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox20/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 20:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox21").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox21/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox21/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 21:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox22").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox22/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox22/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 22:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox23").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox23/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox23/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 23:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox24").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox24/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox24/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 24:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox25").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox25/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox25/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 25:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox26").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox26/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox26/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 26:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox27").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox27/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox27/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 27:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox28").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox28/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox28/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 28:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox29").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox29/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox29/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		case 29:
			//generate chest box.
			GameObject.Find("PropBoxs/PropChestBox30").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox30/BeginLooking").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("PropBoxs/PropChestBox30/EndLooking").GetComponent<MeshRenderer>().enabled = false;
			break;
		// After 30 calls the counter reaches 30 or more, and later calls change nothing in the
		// scene.
		default:
			break;
		}
		// The increment runs on every call, including calls that reach the default branch, so the
		// counter keeps growing after the last box.
		m_PropChestBoxReference++;
	}
	
	/// <summary>
	/// The handle is cleared only when it still points at this instance. If another instance's
	/// Awake has already replaced it, destroying this one leaves the newer handle intact.
	/// </summary>
	void OnDestroy() {
		//Refresh the control instance refrence.
		if (mInstance == this) {
			mInstance = null;
		}
		
	}
}
