/*
 * Runs a combo meter: each doComboOn call lights one more counter image, lengthens the countdown
 * circle, and pays a random multiple of the given coins. When the circle drains without another
 * call, the tween's completion resets the counter, the countdown time and every counter image.
 * comboCoins keeps its running total across resets.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Combo : MonoBehaviour
{
    [Header("Manager")]
    public  UiMAnager uiManager;



    [Header("Other Variables")]
    int comboCounter;
    public float comboTimer;
    float timeToIncrease;
    public int comboCoins;
    bool isOpened;

    [Header("UI Stuff")]
    public Image animateCircle;
    public Image []comboCounterImages;
    // Start is called before the first frame update
    void Start()
    {
        // The countdown starts from the configured comboTimer, and each combo step adds to it.
        timeToIncrease = comboTimer;
    }


    
    public void doComboOn(int coins)
    {
        // Killing the running fill tween keeps its OnComplete from resetting the combo halfway
        // through a chain.
        animateCircle.DOKill();
        // Once every counter image is lit, the counter and duration stop growing, but coins are
        // still paid out.
        if(comboCounter<comboCounterImages.Length)
        {
            comboCounterImages[comboCounter].enabled = true;
            comboCounter++;
            timeToIncrease += 2f;//Time is incremented by this
        }

        // The int overload excludes the upper bound. With comboCounter 3 the multiplier is 0, 1 or
        // 2, so 10 coins gives 0, 10 or 20.
        int comboMultiplier = UnityEngine.Random.Range(0, comboCounter);
        comboCoins += (comboMultiplier * coins); 
        animateCircleOfCombo();
        ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = comboMultiplier * coins;

    }


    /// <summary>
    /// Refills the circle and drains it over timeToIncrease seconds. For example, with comboTimer 3
    /// after two steps it drains over 7 s.
    /// </summary>
    void animateCircleOfCombo()
    {
        animateCircle.fillAmount = 1;
        animateCircle.DOFillAmount(0, timeToIncrease).OnComplete(() =>
        {
            timeToIncrease = comboTimer;
            comboCounter = 0;
            isOpened = false;
            for(int i=0;i<comboCounterImages.Length;i++)
            {
                comboCounterImages[i].enabled = false;
            }
        });
    }
    public int getComboCoins()
    {
        return comboCoins;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
