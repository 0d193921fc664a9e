/*
 * Persistent singleton whose public methods each play one or more Inspector-assigned AudioSources
 * for table events, or trigger device vibration. The sound or vibration setting is re-read from
 * PlayerConfig on every call. Toggling a setting therefore takes effect at the next sound, with no
 * restart needed. Other scripts reach it through the static instance field.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// Persistent singleton for table sounds and vibration. Each sound plays only when
/// PlayerConfig.GetSoundData() returns exactly 1, and vibration only when GetVibrationData() returns
/// 1. Any other value counts as off.
/// </summary>
public class SoundManager : MonoBehaviour {

    public static SoundManager instance = null;
    
    /// <summary>
    /// Every source must be assigned in the Inspector. An unassigned one throws when its method
    /// runs with sound on.
    /// </summary>
    public AudioSource AudioGameStart;
    public AudioSource AudioClick;
    public AudioSource AudioSeenByOther;
    public AudioSource AudioPack;
    public AudioSource AudioTurnCoin;
    public AudioSource AudioSimpleShow;
    public AudioSource AudioMyTurn;
    public AudioSource AudioSideShow;
    public AudioSource AudioWinner;
    public AudioSource AudioCardDistribution;
    public AudioSource AudioForceSideShow;
    public AudioSource AudioMyPack;
    public AudioSource AudioTimeUp;
    public AudioSource AudioSideShowAcDc;
    public AudioSource AudioHammer;
    public AudioSource AudioOtherWinner;
    public AudioSource AudioSideShowWin;
    public AudioSource AudioChipCollection;
    /// <summary>
    /// MyTurn is a separate source from AudioMyTurn. StartMyTurnSound plays this one, and
    /// StartAudioMyTurnSound plays the other.
    /// </summary>
    public AudioSource MyTurn;
    public AudioSource Invitation;

    /// <summary>
    /// The first instance wins and later duplicates destroy their GameObject, so instance always
    /// points at the surviving object across scene loads.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }
    public void InviteSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            Invitation.Play();
        }
    }
    public void StartGameSound()
    {
    }
    public void StartMyTurnSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            MyTurn.Play();
        }
    }
    public void StartAudioClickSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            // AudioSource.Play restarts a clip that is already playing. Rapid clicks therefore cut
            // the previous click short rather than overlapping it.
            AudioClick.Play();
        }
    }
    public void StartAudioSeenByOtherSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioSeenByOther.Play();
        }
    }
    public void StartAudioPackSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioPack.Play();
        }
    }
    public void StartAudioTurnCoinSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioTurnCoin.Play();
        }
    }
    public void StartAudioSimpleShowSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioSimpleShow.Play();
        }
    }
    public void StartAudioMyTurnSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioMyTurn.Play();
        }
    }
    public void StartAudioSideShowSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioSideShow.Play();
        }
    }
    public void StartAudioWinnerSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioWinner.Play();
        }
    }
    public void StartAudioCardDistributionSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioCardDistribution.Play();
        }
    }
    public void StartAudioForceSideShowSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioForceSideShow.Play();
        }
    }
    public void StartAudioMyPackSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioMyPack.Play();
        }
    }
    public void StartAudioTimeUpSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioTimeUp.Play();
        }
    }
    public void StartAudioSideShowAcDcSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioSideShowAcDc.Play();
        }
    }
    public void StartAudioHammerSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioHammer.Play();
        }
    }
    /// <summary>
    /// Plays two sources at once. A setting of 1 starts both AudioOtherWinner and AudioWinner
    /// together.
    /// </summary>
    public void StartAudioOtherWinnerSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioOtherWinner.Play();
            AudioWinner.Play();
        }
    }
    public void StartAudioSideShowWinSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioSideShowWin.Play();
        }
    }

    public void StartAudioChipCollectSound()
    {
        if (PlayerConfig.GetSoundData() == 1)
        {
            AudioChipCollection.Play();
        }
    }

    /// <summary>
    /// Plays the same AudioClick source as StartAudioClickSound. playPlayerSit does the same.
    /// </summary>
    public void playButtonClick()
    {
        if (PlayerConfig.GetSoundData() == 1)
            AudioClick.Play();
    }

    public void playCardDistribute()
    {
        if (PlayerConfig.GetSoundData() == 1)
            AudioCardDistribution.Play();
    }

    public void playPlayerSit()
    {
        if (PlayerConfig.GetSoundData() == 1)
            AudioClick.Play();
    }
    /// <summary>
    /// Gated by the vibration setting, which is independent of the sound setting. Vibration can
    /// therefore be on while sound is off.
    /// </summary>
    public void vibrate()
    {
        if (PlayerConfig.GetVibrationData() == 1)
        {
            Handheld.Vibrate();
        }
    }
}
