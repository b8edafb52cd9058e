// Stand-in for Photon PUN: marks the methods that PhotonView.RPC may call.
[System.AttributeUsage(System.AttributeTargets.Method)]
public class RPC : System.Attribute {}
