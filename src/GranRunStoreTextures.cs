/*
 * Serializable store artwork: mostly SmartTexture2D fields plus one array of upgrade level
 * textures.
 */
using UnityEngine;
using System;

[Serializable]
public class GranRunStoreTextures 
{
	public SmartTexture2D 	StoreTitleTexture;
	/// <summary>
	/// The array length is not fixed here.
	/// </summary>
	public Texture2D[] 		UpgradeLevelTextures;
	public SmartTexture2D 	UpgradeTextButtonTexture,
							UpgradeMoneyIconTexture;
	
	public SmartTexture2D 	FullyUpgradedTexture;
	
	public SmartTexture2D	BuyTextButtonTexture;
	
	public SmartTexture2D	QuantityTexture;
						
	public SmartTexture2D	StoreEquippedTexture,
							StoreEquipTexture,
							StoreGoToPackTexture;

	/// <summary>
	/// Only a stored flag; nothing in this class sets or reads it.
	/// </summary>
	public bool Constructed;

}
