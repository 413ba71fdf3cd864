using UnityEngine;

/// <summary>
/// The game's sound effects, wired on GameMgr's Audios object in the boot scene. Every effect goes
/// through one AudioSource, so effects can overlap.
/// </summary>
public class Audios : MonoBehaviour
{
    public AudioClip Pass;
    public AudioClip Punch;
    public AudioClip Fail;
    public AudioClip TouchFloor;
    public AudioClip Score;
    public AudioClip Revive;
    public AudioClip BubbleBreak;
    public AudioClip Balloon;
    public AudioClip RocketReady;
    public AudioClip Rocket;

    /// <summary>
    /// Seven ice clinks; a landing plays one at random.
    /// </summary>
    public AudioClip[] Ice = new AudioClip[7];

    private AudioSource audioSource;

    /// <summary>
    /// Called by GameMgr.Init before any scene opens. Uses the AudioSource on this object, or adds
    /// one.
    /// </summary>
    public void Init()
    {
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
    }

    public void PlaySfx(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }
}
