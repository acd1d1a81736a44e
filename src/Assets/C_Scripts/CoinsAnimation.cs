/*
 * Shows a pile of coins with a sound and an animation, then on the first click swaps the pile for
 * a particle burst and a coin-add sound. giveCoins arms the component by clearing isClicked, and
 * OnPointerClick lets only one click through until giveCoins runs again. SoundManager._instance
 * must exist before either path runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class CoinsAnimation : MonoBehaviour, IPointerClickHandler
{
    [Header("Managers")]
    [Header("GameObjects")]
    public GameObject coins;

    [Header("Animations")]
    public Animation coinAnimation;
    public Animation coinsAnimation;

    [Header("Other Variables")]
    public int customerReward;
    public int customerNumber;
    public float waitTime;
    public bool isTimeOutCustomer;
    public bool isClicked;

    [Header("Particles")]
    public ParticleSystem coinsParticles;
    // Start is called before the first frame update
    void Start()
    {
        
    }

   

   /// <summary>
   /// Makes both the coin object and this object visible before playing the animation, and clears
   /// isClicked so the next click is accepted.
   /// </summary>
   public  void giveCoins()
    {
        SoundManager._instance.coinsThroughSound(0.3f);
        coins.SetActive(true);
        this.gameObject.SetActive(true);
        coinAnimation.Play();
        isClicked = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Guards against repeat clicks: after the first click, clicks are ignored until giveCoins
        // resets the flag.
        if (!isClicked)
        {
            isClicked = true;
            animateCoins();
        }
    }
    public void animateCoins()
    {
        // Hides the static coins and turns on the particle object, so the coins look like they fly
        // away.
        coins.SetActive(false);
        coinsParticles.gameObject.SetActive(true);//on the particles
        SoundManager._instance.coinsAddSound(0.1f);
    }

    /// <summary>
    /// Lowers the counter from 1 by 0.1 every 0.1 s, which gives roughly ten coin sounds over about
    /// one second. Float rounding can add one extra pass.
    /// </summary>
    IEnumerator runSoundOfCoins()
    {
        float counter = 1;
        while (true)
        {
            counter -= 0.1f;
            SoundManager._instance.coinsAddSound(0.1f);
            yield return new WaitForSeconds(0.1f);

            if (counter <= 0)
                break;
        }
    }
}
