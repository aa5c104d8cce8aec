/*
 * Builds an active default advert that opens location when pressed, with its image loaded from
 * resourcesLocation through SmartTexture2D; the texture path is set before Texture is read.
 */
using UnityEngine;

public class AVHouseAdDefault : AVHouseAd
{
    public AVHouseAdDefault(string adName, string resourcesLocation, string location)
    {
        this.slotId = adName;
        this.imageURL = resourcesLocation;
        
        SmartTexture2D sTex2D = new SmartTexture2D();
        
        sTex2D.m_TexturePath = resourcesLocation;
        this.image = sTex2D.Texture;

        this.active = true;
        this.defaultAd = true;
        this.adURL = location;
    }




}
