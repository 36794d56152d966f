/*
 * Keeps one persistent sound player: the first instance registers itself on Game_Controller and
 * survives scene loads, while later copies destroy themselves. Most play methods check the sound
 * setting on ref_Constants and then fire a one-shot clip on one of three AudioSources. The
 * voice-over, alert, death and whistle methods step through their clip arrays in turn and wrap
 * back to the start. Background music is gated by the separate music setting.
 */
using UnityEngine;

public class Sound_Controller : MonoBehaviour
{
    /// <summary>
    /// Hidden in the Inspector because Awake fills it from this object's AudioSource.
    /// </summary>
    [HideInInspector]
    public AudioSource ref_AudioSourceBG;

    public AudioClip civilianIntraction_Sound;

    public AudioClip head_shoot;

    public AudioSource ref_AudioSource_Enemies;

    public AudioSource ref_AudioSource_VIP;

    public AudioClip ButtonSound;

    public AudioClip cage_hit;

    public AudioClip ref_bombPlanted;

    public AudioClip ref_bombDefused;

    public AudioClip ref_terrorsitWin;

    public AudioClip[] VoiceOvers;

    public AudioClip[] Voices_Alert;

    public AudioClip[] ref_vip_voices;

    public AudioClip[] DeathVoiceOvers;

    public AudioClip gameComplete;

    public AudioClip gameFailed;

    public AudioClip[] ref_whistles;

    /// <summary>
    /// Set in Awake to the same AudioSource component as ref_AudioSourceBG, so one-shots and
    /// background music share one source.
    /// </summary>
    AudioSource ref_audio;

    /// <summary>
    /// Static, so every later copy can see the first instance and destroy itself.
    /// </summary>
    static Sound_Controller _instance;

    /// <summary>
    /// Index of the next clip in ref_whistles. Each of these four indices advances after a play and
    /// wraps to 0 at its array's length.
    /// </summary>
    int whistle_Index = 0;

    int voiceIndex = 0;

    int death_voiceIndex = 0;

    int alert_voiceIndex = 0;

    private void Awake()
    {
        ref_AudioSourceBG = GetComponent<AudioSource>();

        ref_audio = GetComponent<AudioSource>();


        // Unity's bool conversion of an Object treats a destroyed instance as false, so a new
        // player can take over if the first one was destroyed.
        if (!_instance)
        {
            _instance = this;
            Singleton<Game_Controller>.Instance.ref_soundController = _instance;
            // DontDestroyOnLoad keeps this object, and the Game_Controller reference to it, valid
            // across scene changes.
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // Destroys the whole duplicate GameObject, including any other components on it, so
            // the registered player stays the only one.
            Destroy(this.gameObject);
        }

    }

    void Start()
    {

    }

    /// <summary>
    /// Gated by the music setting, not the sound setting used by the one-shot methods.
    /// </summary>
    public void Play_backGroundMusic()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Music_Status())
        {
            ref_AudioSourceBG.Play();
        }
    }

    public void play_whistle_fishes()
    {
        // When ref_Constants is null, the call plays nothing.
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                // Example with three whistles: successive calls play indices 0, 1 and 2, then 0
                // again.
                ref_audio.PlayOneShot(ref_whistles[whistle_Index]);
                whistle_Index++;
                if (whistle_Index >= ref_whistles.Length)
                {
                    whistle_Index = 0;
                }
            }
        }

    }

    public void playVoiceOvers()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {

                ref_audio.PlayOneShot(VoiceOvers[voiceIndex]);

                voiceIndex++;

                if (voiceIndex >= VoiceOvers.Length)
                {
                    voiceIndex = 0;
                }
            }
        }
    }

    public void play_alert_Voices()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {

                // Alert and death voices play through ref_AudioSource_Enemies instead of the main
                // source.
                ref_AudioSource_Enemies.PlayOneShot(Voices_Alert[alert_voiceIndex]);

                alert_voiceIndex++;
                if (alert_voiceIndex >= Voices_Alert.Length)
                {
                    alert_voiceIndex = 0;
                }

            }
        }
    }


    public void play_Intraction_Sound()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                ref_AudioSource_VIP.PlayOneShot(civilianIntraction_Sound);
            }
        }
    }

    public void play_HeadShoot()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                ref_AudioSource_VIP.PlayOneShot(head_shoot);
            }
        }
    }

    /// <summary>
    /// index picks a clip directly with no rotation, and it must be within the bounds of
    /// ref_vip_voices.
    /// </summary>
    public void play_VIP_voice(int index)
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                ref_AudioSource_VIP.PlayOneShot(ref_vip_voices[index]);
            }
        }
    }

    public void play_Skip_Sound()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                // Always plays the eighth voice-over, so VoiceOvers needs at least eight clips.
                ref_audio.PlayOneShot(VoiceOvers[7]);
            }
        }
    }

    public void playDeathVoice()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                ref_AudioSource_Enemies.PlayOneShot(DeathVoiceOvers[death_voiceIndex]);

                death_voiceIndex++;
                if (death_voiceIndex >= DeathVoiceOvers.Length)
                {
                    death_voiceIndex = 0;
                }
            }
        }
    }

    public void cage_HITSound()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                ref_audio.PlayOneShot(cage_hit);
            }
        }
    }

    public void playGameComplete()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                ref_audio.PlayOneShot(gameComplete);
            }
        }
    }

    public void playGameFailed()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                ref_audio.PlayOneShot(gameFailed);
            }
        }
    }

    /// <summary>
    /// The UI button coroutines call this before their 0.1-second wait, so the click sounds at
    /// once.
    /// </summary>
    public void _BtnSound()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                ref_audio.PlayOneShot(ButtonSound);
            }
        }
    }

    public void ref_bomb_Planted()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                ref_audio.PlayOneShot(ref_bombPlanted);
            }
        }
    }

    public void ref_bomb_Difused()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                ref_audio.PlayOneShot(ref_bombDefused);
            }
        }
    }

    public void ref_terrorist_Wins()
    {
        if (Singleton<Game_Controller>.Instance.ref_Constants != null)
        {
            if (Singleton<Game_Controller>.Instance.ref_Constants._Get_Sound_Status())
            {
                ref_audio.PlayOneShot(ref_terrorsitWin);
            }
        }
    }

    /// <summary>
    /// Plays any clip on the main source without checking the sound setting, so callers decide
    /// whether sound is on.
    /// </summary>
    public void ref_play_one_shot(AudioClip ref_audio_clip)
    {
        ref_audio.PlayOneShot(ref_audio_clip);
    }




}
