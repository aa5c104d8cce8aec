using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour {
    
    public static AudioManager Manager;
    // Internal Use
	private AudioSource m_AudioSource;
    /// <summary>
    /// Replaced in Start by a newly added component, so any value assigned in the inspector is
    /// discarded.
    /// </summary>
    public AudioSource m_MoneyAudioSource;
    
    
    // Inspector

    
    // Money
    public AudioClip MoneyChing;
    
    // Shooting
	public AudioClip Powerup;

    // Deaths
    public AudioClip[] MaleDeath;
    public AudioClip[] FemaleDeath;
    public AudioClip DoorsSmashOpen;
    public AudioClip MechanicalSmash;
    public AudioClip Splat;

    // Menu
    public AudioClip MenuForward;
    public AudioClip MenuBack;
    public AudioClip MenuBongoTry;
    public AudioClip FacebookOpen;
    public AudioClip ShopUpgrade;
    public AudioClip MenuAchievement;

    // Game Music
    public AudioClip GranSlide;
    public AudioClip GranCackle;
    public AudioClip GranTripSplat;
    public AudioClip[] GranJump;
    public AudioClip MetalSmash;
    public AudioClip BlimpSmash;
    public AudioClip ClothesLineSmash;

    public AudioClip MainMusic;
    public AudioClip AmbientNoise;

    
    void Awake()
    {
        // Set in Awake so other objects can use it from their Start. If several instances exist,
        // the last one to wake wins.
        Manager = this;
    }

	// Use this for initialization
	void Start () 
    {
        // Get the AudioSource for internal use.
		m_AudioSource = GetComponent<AudioSource>();

        // Create a dedicated audio source for money. This is to allow the money sound to play
        // multiple times at once.
        m_MoneyAudioSource = this.gameObject.AddComponent<AudioSource>();
	}
    
    // Plays an AudioClip using the main AudioSource
    public void PlaySound( AudioClip clip )
    {
        if( clip != null )
        {
            // Volume is read on every call, so an option change applies to the next sound.
            m_AudioSource.PlayOneShot( clip, GameData.OptionSoundVolume );
        }
        else
        {
            Debug.Log( "AudioManager: PlaySound() - * AudioClip == null *" );
        }
    }

    // Quick and easy function
    public static void PlayMenuForward()
    {
        if( Manager != null )
        {
            if( Manager.MenuForward != null )
            {
                Manager.PlaySound( Manager.MenuForward );
            }
        }
    } 

    // Quick and easy function
    public static void PlayMenuBack()
    {
        if( Manager != null )
        {
            if( Manager.MenuBack != null )
            {
                Manager.PlaySound( Manager.MenuBack );
            }
        }
    } 

    // Quick and easy function
    public static void PlayShopUpgrade()
    {
        if( Manager != null )
        {
            if( Manager.ShopUpgrade != null )
            {
                Manager.PlaySound( Manager.ShopUpgrade );
            }
        }
    }
    
    // Quick and easy function
    public static void PlayFacebookPopupOpen()
    {
        if( Manager != null )
        {
            if( Manager.FacebookOpen != null )
            {
                Manager.PlaySound( Manager.FacebookOpen );
            }
        }
    } 
    
    // Quick and easy function
    public static void PlayJump()
    {
        if( Manager != null )
        {
            // The int Range excludes its maximum, so the index runs from 0 to Length minus 1. An
            // empty array throws here.
            Manager.PlaySound( Manager.GranJump[ Random.Range( 0, Manager.GranJump.Length ) ] );
        }
    } 

    // Quick and easy function
    public static void PlayMaleDeath()
    {
        if( Manager != null )
        {
            Manager.PlaySound( Manager.MaleDeath[ Random.Range( 0, Manager.MaleDeath.Length ) ] );
        }
    } 

    // Quick and easy function
    public static void PlayFemaleDeath()
    {
        if( Manager != null )
        {
            Manager.PlaySound( Manager.FemaleDeath[ Random.Range( 0, Manager.FemaleDeath.Length ) ] );
        }
    } 

    // Quick and easy function
    public static void PlayMainMusic()
    {
        // Only switches when the clip differs, so repeated calls do not restart the music. Needs
        // Manager set and a main camera with an AudioSource.
        if( Camera.main.audio.clip != Manager.MainMusic )
        {
            Camera.main.audio.clip = Manager.MainMusic;
            Camera.main.audio.Play();
        }
    } 

    // Quick and easy function
    public static void PlayAmbientStreet()
    {
        // Unlike PlayMainMusic, this always restarts playback from the start.
        Camera.main.audio.clip = Manager.AmbientNoise;
        Camera.main.audio.Play();
    } 
}
