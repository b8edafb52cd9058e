/*
 * Picks where the local player appears, using the numeric id of CRMultiplayerManager's local
 * player info to choose among named transforms under the scene's SpawnPosition object. Three
 * lookups share the same id-to-slot scheme: battle points, free points, and a general point that
 * also avoids the slots other players' ids map to. Those slots are tracked in a 16-entry occupancy
 * array built in Awake. The latest instance is published in a static field for callers and cleared
 * on its own destroy.
 */
using UnityEngine;





public class CRSpwan : MonoBehaviour {
    // Singleton Control
    public static CRSpwan mInstance;

    /// <summary>
    /// Occupancy is indexed by id modulo SPAWANNUM. Entries set by GetSpawnRobberPosition stay set
    /// across calls, as nothing in this class clears them after Init.
    /// </summary>
    private bool[] m_SpawnPositionOccupation;
    /// <summary>
    /// Array size and modulus for every slot calculation, so slots run 0 to 15.
    /// </summary>
    private int SPAWANNUM = 16;

    void Awake()
    {
        mInstance = this;
        Init();
    }
	// Use this for initialization
	void Start () {
	}

    void Init()
    {
        // Init runs from Awake, so the array exists before any Get call made from another object's
        // Start or later.
        m_SpawnPositionOccupation = new bool[SPAWANNUM];
        for (int index = 0; index < SPAWANNUM; ++index)
            m_SpawnPositionOccupation[index] = false;
    }
    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

	// Update is called once per frame
	void Update () {

        if (CRGame.mInstance.m_Gamestate == CRGameState.InGame)
        {

        }
	}

    public Vector3 GetSpawnRobberBattlePosition()
    {
        Vector3 ret = Vector3.zero;
        // int.Parse throws on an id that is not a plain integer.
        int number = int.Parse(CRMultiplayerManager.mInstance.myPlayerInfo.mId);
        // Mod then +1 gives 1 to 16, but only 12 battle points are listed. Id 3 gives 4 and
        // PositionBattle4, while id 14 gives 15 and falls to the default, PositionBattle1.
        number = (number % SPAWANNUM) + 1; //identify gen PosX

        switch (number)
        {
            case 1:
                ret = GameObject.Find("SpawnPosition/PositionBattle1").transform.position;
                break;
            case 2:
                ret = GameObject.Find("SpawnPosition/PositionBattle2").transform.position;
                break;
            case 3:
                ret = GameObject.Find("SpawnPosition/PositionBattle3").transform.position;
                break;
            case 4:
                ret = GameObject.Find("SpawnPosition/PositionBattle4").transform.position;
                break;
            case 5:
                ret = GameObject.Find("SpawnPosition/PositionBattle5").transform.position;
                break;
            case 6:
                ret = GameObject.Find("SpawnPosition/PositionBattle6").transform.position;
                break;
            case 7:
                ret = GameObject.Find("SpawnPosition/PositionBattle7").transform.position;
                break;
            case 8:
                ret = GameObject.Find("SpawnPosition/PositionBattle8").transform.position;
                break;
            case 9:
                ret = GameObject.Find("SpawnPosition/PositionBattle9").transform.position;
                break;
            case 10:
                ret = GameObject.Find("SpawnPosition/PositionBattle10").transform.position;
                break;
            case 11:
                ret = GameObject.Find("SpawnPosition/PositionBattle11").transform.position;
                break;
            case 12:
                ret = GameObject.Find("SpawnPosition/PositionBattle12").transform.position;
                break;
            // Covers results 13 to 16, and zero or negative results from a negative id.
            default:
                ret = GameObject.Find("SpawnPosition/PositionBattle1").transform.position;
                break;
        }
        return ret;
    }

    public Vector3 GetSpawnRobberFreePosition()
    {
        Vector3 ret = Vector3.zero;
        int number = int.Parse(CRMultiplayerManager.mInstance.myPlayerInfo.mId);
        // Results 1 to 10 map to Position11 to Position20, shifted by ten: id 2 gives 3 and
        // Position13. Results 11 to 16 use the default, Position11.
        number = (number % SPAWANNUM) + 1; //identify gen PosX

        switch (number)
        {
            case 1:
                ret = GameObject.Find("SpawnPosition/Position11").transform.position;
                break;
            case 2:
                ret = GameObject.Find("SpawnPosition/Position12").transform.position;
                break;
            case 3:
                ret = GameObject.Find("SpawnPosition/Position13").transform.position;
                break;
            case 4:
                ret = GameObject.Find("SpawnPosition/Position14").transform.position;
                break;
            case 5:
                ret = GameObject.Find("SpawnPosition/Position15").transform.position;
                break;
            case 6:
                ret = GameObject.Find("SpawnPosition/Position16").transform.position;
                break;
            case 7:
                ret = GameObject.Find("SpawnPosition/Position17").transform.position;
                break;
            case 8:
                ret = GameObject.Find("SpawnPosition/Position18").transform.position;
                break;
            case 9:
                ret = GameObject.Find("SpawnPosition/Position19").transform.position;
                break;
            case 10:
                ret = GameObject.Find("SpawnPosition/Position20").transform.position;
                break;
            default:
                ret = GameObject.Find("SpawnPosition/Position11").transform.position;
                break;
        }
        return ret;
    }

    public Vector3 GetSpawnRobberPosition()
    {
        Vector3 ret = Vector3.zero;

        int playerNum = int.Parse(CRMultiplayerManager.mInstance.myPlayerInfo.mId);
        // Slot 0 to 15 for this player before collisions are considered; unlike the two methods
        // above, the +1 is added only at the switch.
        int pos = playerNum % SPAWANNUM;

        // Every player in this list marks its own id slot as taken. If the local player is in the
        // list, its own slot is marked too, which sends the code into the search below.
        System.Collections.Generic.List<CRPlayerInfo> localPlayerInfoList = CRMultiplayerManager.mInstance.GetTmpAllPlayerInfoList();

        
        for (int index = 0; index < localPlayerInfoList.Count; index++)
        {
            m_SpawnPositionOccupation[int.Parse(localPlayerInfoList[index].mId) % SPAWANNUM] = true;
        }


        // Only a taken slot triggers the search. Each free slot met becomes the candidate, and
        // Range(0, 2001) returns 0 to 2000, so 501 of 2001 draws (about one in four) stop at it.
        // Otherwise the scan goes on and ends on the last free slot, and with no free slot pos
        // keeps the taken value.
        if (m_SpawnPositionOccupation[pos] == true)
        {
            for (int index = 0; index < SPAWANNUM; index++)
            {
            
                if (m_SpawnPositionOccupation[index] == false)
                {
                    pos=index;

                    if (UnityEngine.Random.Range(0, 2001) >= 1500)
                        break;
                }

            }
        }
        // pos is 0 to 15 for ids of zero or more, so pos + 1 maps to Position1 to Position16. For
        // example, id 19 gives pos 3 and Position4 when slot 3 is free.
        switch (pos + 1)
        {
            case 1:
                ret = GameObject.Find("SpawnPosition/Position1").transform.position;
                break;

            case 2:
                ret = GameObject.Find("SpawnPosition/Position2").transform.position;
                break;
            case 3:
                ret = GameObject.Find("SpawnPosition/Position3").transform.position;
                break;
            case 4:
                ret = GameObject.Find("SpawnPosition/Position4").transform.position;
                break;
            case 5:
                ret = GameObject.Find("SpawnPosition/Position5").transform.position;
                break;
            case 6:
                ret = GameObject.Find("SpawnPosition/Position6").transform.position;
                break;
            case 7:
                ret = GameObject.Find("SpawnPosition/Position7").transform.position;
                break;
            case 8:
                ret = GameObject.Find("SpawnPosition/Position8").transform.position;
                break;
            case 9:
                ret = GameObject.Find("SpawnPosition/Position9").transform.position;
                break;
            case 10:
                ret = GameObject.Find("SpawnPosition/Position10").transform.position;
                break;
            case 11:
                ret = GameObject.Find("SpawnPosition/Position11").transform.position;
                break;
            case 12:
                ret = GameObject.Find("SpawnPosition/Position12").transform.position;
                break;
            case 13:
                ret = GameObject.Find("SpawnPosition/Position13").transform.position;
                break;
            case 14:
                ret = GameObject.Find("SpawnPosition/Position14").transform.position;
                break;
            case 15:
                ret = GameObject.Find("SpawnPosition/Position15").transform.position;
                break;
            case 16:
                ret = GameObject.Find("SpawnPosition/Position16").transform.position;
                break;
            default:
                ret = GameObject.Find("SpawnPosition/Position1").transform.position;
                break;
        }

        return ret;
    }
}
