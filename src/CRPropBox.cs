/*
 * Manages a breakable box that, when GenProp is called, spawns one random pickup at its own
 * position, reports it through CRSynEvent's create event and then marks itself Died. Once Died,
 * Update disables its box collider every frame and, for chest boxes, hides the BeginLooking
 * child's renderer. The static field holds the instance that ran Awake most recently.
 */
using UnityEngine;
using System;

public class CRPropBox : MonoBehaviour {

    // Singleton Control
    public static CRPropBox mInstance;

    // Equipments
    public GameObject goPropClub; //club
    public GameObject goPropSword; //sword
    public GameObject goPropBow;     //bow

    public GameObject goPropLadder; //ladder
    public GameObject goPropValve;  //valve

    public GameObject goPropFood1; //Food to full blood
    public GameObject goPropFood2; //Food to LvUp 

    public GameObject goPropArmorLv1;

    public CRPropBoxID PropBoxID;
    public CRLifeState PropBoxLifeState;

    // Use this for initialization
    void Awake() {
        mInstance = this;
    }

    void Start() {
        PropBoxLifeState = CRLifeState.Live;
    }

    void OnDestroy()
    {
        // The field is cleared only when this instance is the registered one, so destroying an
        // older box does not wipe a newer box's reference.
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    // Update is called once per frame
    void Update() {
        if (PropBoxLifeState == CRLifeState.Died)
        {
            // disable the collider
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            // IDs at or above PropChestBoxID1 in enum order are treated as chests and need a child
            // named BeginLooking.
            if (PropBoxID >= CRPropBoxID.PropChestBoxID1)
            {
                this.transform.Find("BeginLooking").GetComponent<MeshRenderer>().enabled = false;
            }
        }

    }


    /// <summary>
    /// GenProp picks one of two branches and then one prefab. Random.Range over ints excludes its
    /// upper bound, so Range(1,4) gives 1 to 3 and equipment comes out one time in three, each of
    /// the five at 1 in 15. Each food or armor prefab gets 2 in 9.
    /// </summary>
    public void GenProp()
    {
        // 1 to 3 a random num generator
        if (UnityEngine.Random.Range(1,4) == 2)
        {
            
            int rand2 = UnityEngine.Random.Range(1,6);

            // Generate Equipments
            GameObject go=null;

            switch (rand2) { 
                case 1:
                    go = Instantiate(goPropClub, this.transform.position, Quaternion.identity) as GameObject;
                    break;
                case 2:
                    go = Instantiate(goPropSword, this.transform.position, Quaternion.identity) as GameObject;
                    break;
                case 3:
                     go = Instantiate(goPropLadder, this.transform.position, Quaternion.identity) as GameObject;
                    break;
                case 4:
                    go = Instantiate(goPropValve, this.transform.position, Quaternion.identity) as GameObject;
                    break;
                case 5:
                    go = Instantiate(goPropBow, this.transform.position, Quaternion.identity) as GameObject;
                    break;
                default:
                break;
            }
            
            // A failure to report the new equipment is logged and swallowed here, so the box still
            // ends up Died below; the food branch has no such guard.
            try
            {

                CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());
            }
            catch (Exception)
            {
                Debug.Log("<<< Exception at GenPropCreateEvent!");
            }
        }
        else
        {
            //Generating Food or Armor
            int rand2 =UnityEngine.Random.Range(1,4);
            GameObject go = null;
            switch (rand2)
            {
                case 1:
                    go = Instantiate(goPropFood1, this.transform.position, Quaternion.identity) as GameObject;
                    break;
                case 2:
                     go = Instantiate(goPropFood2, this.transform.position, Quaternion.identity) as GameObject;
                    break;
                case 3:
                     go = Instantiate(goPropArmorLv1, this.transform.position, Quaternion.identity) as GameObject;
                    break;
                default:
                    break;
            }
          
            CRSynEvent.mInstance.GenPropCreateEvent(go.GetComponent<CRProp>());


        }
        // Marking the box Died hands further collider and marker handling to Update, and the
        // collider is also disabled here so the box stops colliding before the next Update.
        this.PropBoxLifeState = CRLifeState.Died;
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
    }

    void OnTriggerEnter(Collider other)
    {
    }
}
