/*
 * Shows connection quality as a ping_N sprite on this object: every 64 frames it turns the Photon
 * ping into a level and swaps the sprite only when that level changes.
 */
using UnityEngine;
using MiniJSON;

public class PhotonPingShow : MonoBehaviour {

	/// <summary>
	/// The level is 0 while disconnected; otherwise it runs from 1 for 500 ms or more up to 5 for
	/// under 100 ms.
	/// </summary>
	int pingNum = 0;
    UISprite pingSprite;
    int pingValue = 1000;

	void Start () {
        pingSprite = this.gameObject.GetComponent<UISprite>();
	}
	
	void Update () {
        if(((Time.frameCount % 64) == 0))
        {
            if (!PhotonNetwork.connected)
            {
                pingNum = 0;
            }
            else
            {
                pingValue = PhotonNetwork.GetPing();

                // The ranges do not overlap and together cover every value, so exactly one branch
                // sets pingNum. For example, a ping of 250 gives 3, and the sprite becomes ping_3.
                if (pingValue >= 500)
                {
                    pingNum = 1;
                }

                if (pingValue >= 300 && pingValue < 500)
                {
                    pingNum = 2;
                }

                if (pingValue >= 200 && pingValue < 300)
                {
                    pingNum = 3;
                }

                if (pingValue >= 100 && pingValue < 200)
                {
                    pingNum = 4;
                }

                if (pingValue < 100)
                {
                    pingNum = 5;
                }
            }

            if(pingSprite != null)
            {
                if (pingSprite.spriteName != "ping_" + pingNum)
                {
                    pingSprite.spriteName = "ping_" + pingNum;
                    pingSprite.MarkAsChanged();
                }
            }
        }
	}
}
