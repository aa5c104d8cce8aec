/*
 * Holds one house advert's slot, placement, link and image; pressing it opens adURL, then asks
 * AVHouseAdManager to close the full-screen advert.
 */
using UnityEngine; 

public class AVHouseAd 
{
    public bool HD;
    public bool active;
    public bool defaultAd;
    public int updateTime;
    public float x;
    public float y;
    public string slotId;
    public string adURL;
    public string imageURL;
    public Texture2D image;
    
    public void AdvertPressed()
    {
        Application.OpenURL(adURL);
        AVHouseAdManager.Manager.DestroyFullScreenAd();
    }
}
