/*
 * Relays level-object events: code holding mInstance calls a Gen method, which raises the matching
 * static event to every subscriber or does nothing if none are attached. Subscribers need no
 * instance because the events are static, but callers of the Gen methods do. Awake publishes the
 * instance, and OnDestroy clears it only if it still points here.
 */
using UnityEngine;

public class CRSynEvent : Photon.MonoBehaviour {
	public static CRSynEvent mInstance;
	
	public delegate void ValveEnableEventHandler(CRValveID vId);
	public static event ValveEnableEventHandler OnValveEnable;
	public delegate void ValveKnockEventHandler(CRValveID vId);
	public static event ValveKnockEventHandler OnValveKnock;
	public delegate void LadderEnableEventHandler(CRLadderID lId);
	public static event LadderEnableEventHandler OnLadderEnable;
	public delegate void PropBoxOpenEventHandler(CRPropBoxID pbId);
	public static event PropBoxOpenEventHandler OnPropBoxOpen;
	public delegate void PropCreateEventHandler(CRProp prop);
	public static event PropCreateEventHandler OnPropCreate;
	public delegate void PropDestroyEventHandler(CRProp prop);
	public static event PropDestroyEventHandler OnPropDestroy;
	
	public void GenValveEnableEvent(CRValveID vId) {
		if(OnValveEnable != null) OnValveEnable(vId);
	}
	
	public void GenValveKnockEvent(CRValveID vId) {
		if(OnValveKnock != null) OnValveKnock(vId);
	}
	
	public void GenLadderEnableEvent(CRLadderID lId) {
		if(OnLadderEnable != null) OnLadderEnable(lId);
	}
	
	public void GenProbBoxOpenEvent(CRPropBoxID pbId) {
		if(OnPropBoxOpen != null) OnPropBoxOpen(pbId);
	}
	
	public void GenPropCreateEvent(CRProp prop) {
		if(OnPropCreate != null) OnPropCreate(prop);
	}
	
	public void GenPropDestroyEvent(CRProp prop) {
		if(OnPropDestroy != null) OnPropDestroy(prop);
	}
	
	void Awake() {
		mInstance = this;
	}
	
	void OnDisable() {
	}
	
	/// <summary>
	/// These handlers are private and never subscribed in this class.
	/// </summary>
	void OnValveEnableProcess(CRValveID vId) {
		//do nothing
	}
	
	void OnValveKnockProcess(CRValveID vId) {
		//do nothing
	}
	
	void OnLadderEnableProcess(CRLadderID lId) {
		//do nothing
	}
	
	void OnPropBoxOpenProcess(CRPropBoxID pbId) {
		//do nothing
	}
	
	void OnPropCreateProcess(CRProp prop) {
		//do nothing
	}
	
	void OnPropDestroyRequest(CRProp prop) {
		//do nothing
	}
	
	void Disable() {
		mInstance = null;
	}
	
	/// <summary>
	/// The check keeps a newer instance, whose Awake already replaced mInstance, from being
	/// cleared.
	/// </summary>
	void OnDestroy() {
		if(mInstance == this) mInstance = null;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
