/*
 * Plays one-shot game sounds through the AudioSource on the same object. Awake stores the instance
 * and that source, and each static Play method puts its clip into the shared source and plays it.
 * Calling one before any SFXManager has awoken fails on a null Instance, and a new sound replaces
 * whichever one is playing.
 */
using UnityEngine;

public class SFXManager : MonoBehaviour
{
    public static SFXManager Instance;

    public AudioClip Jump;
    public AudioClip HitGround;
    public AudioClip HitElectricBar;
    public AudioClip HitFireBar;
    public AudioClip HitIceBar;
    public AudioClip HitNormalBar;

    AudioSource audioSource;

    void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public static void PlayJump() { Play(Instance.Jump); }
    public static void PlayHitGround() { Play(Instance.HitGround); }
    public static void PlayHitElectricBar() { Play(Instance.HitElectricBar); }
    public static void PlayHitFireBar() { Play(Instance.HitFireBar); }
    public static void PlayHitIceBar() { Play(Instance.HitIceBar); }
    public static void PlayHitNormalBar() { Play(Instance.HitNormalBar); }

    static void Play(AudioClip clip)
    {
        Instance.audioSource.clip = clip;
        Instance.audioSource.Play();
    }
}
