/*
 * Picks one background clip at random on start and plays it on the AudioSource.
 */
using UnityEngine;

public class changeRandomBGSOUND : MonoBehaviour
{

    public AudioClip[] bgMusics;
    // Use this for initialization
    void Start()
    {
        // Integer Random.Range excludes the maximum, so the index stays within bgMusics.
        this.GetComponent<AudioSource>().clip = bgMusics[Random.Range(0, bgMusics.Length)];
        this.GetComponent<AudioSource>().Play();
    }
}
