// Stand-in for Photon PUN: the script base class that gives access to the object's PhotonView.
namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		// The PhotonView on this object (null when it has none, as in PUN).
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}
