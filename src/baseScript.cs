/*
 * Plays the ground-impact effects when the player hits this object after game over: a sound, smoke
 * particles, a camera shake and the buttons sliding in.
 */
using UnityEngine;

public class baseScript : MonoBehaviour
{

    public buttonController buttons;

    /// <summary>
    /// Latch that limits the effects to the first qualifying collision; nothing here resets it, so
    /// later hits do nothing.
    /// </summary>
    bool menuOn = false;

    public ParticleSystem SmokePuffParticle;
    public ParticleSystem SmokeRingParticle;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player" && GameManager.GameStateGameOver)
        {
            if (!menuOn)
            {
                menuOn = true;
                SFXManager.PlayHitGround();
                GameManager.CharacterHitGround = true;
                SmokePuffParticle.gameObject.SetActive(true);
                SmokePuffParticle.Play();
                SmokeRingParticle.gameObject.SetActive(true);
                SmokeRingParticle.Play();
                GameManager.ShakeCamera();
                buttons.moveInAnimation();
            }
            
        }
    }
}
