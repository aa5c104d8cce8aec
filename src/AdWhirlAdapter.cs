/*
 * Initializes AdWhirl with publisherId, creates one banner at the top or bottom, then destroys its
 * own GameObject.
 */
using UnityEngine;

public class AdWhirlAdapter : MonoBehaviour {
	public bool bannerOnTop = false;
	public string publisherId = "YOUR_ADWHIRL_PUBLISHER_ID";
	
	private void Start() {
		AdWhirlBinding.init(publisherId);
		AdWhirlBinding.createBanner(bannerOnTop);
		Destroy(this.gameObject);
	}

}
