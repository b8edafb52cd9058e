// Stand-in for Photon PUN: a player of the current room (or the local player outside rooms, ID -1).
public class PhotonPlayer
{
	public int ID;
	public string name;
	public readonly bool isLocal;
	public PhotonPlayer(bool isLocal, int id, string name) { this.isLocal = isLocal; ID = id; this.name = name; }
	public bool isMasterClient { get { return PhotonNetwork.masterClient == this; } }
	public override string ToString() { return "#" + ID + " '" + name + "'"; }
}
