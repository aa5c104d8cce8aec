/*
 * Collects store item icons, permanent-upgrade icons and character skin textures as separate
 * serializable Texture2D fields.
 */
using UnityEngine;
using System;

[Serializable]
public class GranRunStoreIcons 
{
	/// <summary>
	/// Every icon has its own named field rather than an array entry, so adding an icon means
	/// adding a field.
	/// </summary>
	public Texture2D SlowTimeIcon,
					SprintIcon,
					InvincibleIcon,
					CoinMultiplierIcon,
					MagnetIcon,
					TripleValueIcon,
					DoubleJumpIcon,
					ResurrectionIcon,
					OrangeResurrectionIcon,
					BoostIcon,
					DoubleBoostIcon,

					PermaDoubleJump,
					PermaBoost,
					PermaSuperBoost,

	
					GranSkinNormal,
					GranSkinZombie,
					GranSkinBanana,
					GranSkinHippy,
					GranSkinWonder,
					GranSkinDino,
					GranSkinPenguin,
					GranSkinPanda,
					GranSkinGirl,
					GranSkinNinja;

}
