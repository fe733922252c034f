using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour {

	void start_ad () {                                           // Sent by the scenes to show an ad
		Advertisement.Show ();
	}
}
