/*
 * Turns on power-ups that were saved as pending and clears them after use.
 * activeAnyPowerUpAvailable reads four saved flags and, for each one set, records the matching
 * bool and calls activePowerUp. activePowerUp claims the first free on-screen slot, tells the game
 * manager, shows the icon and tweens it to that slot. resetPowerUps frees every slot and clears
 * the saved flags. The auto-serve methods only switch the boost particles or forward to the game
 * manager.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

using UnityEngine.Advertisements;

using DG.Tweening;
/// <summary>

/// This class handles activating and resetting the power ups

/// </summary>

public class PowerUp : MonoBehaviour


{


    [Header("Manager")]

    public GameManager gameManager;



    [Header("Positions")]

    public Transform[] positions;

    public AutoServeCustomerBoost autoServe;



    [Header("List of Power Ups")]

    public bool[] positionStatus;

    public bool isDoubleCoins, isInstantCooking, isHappyCustomers, isBurntSave;



    [Header("GameObject")]

    public GameObject informationDialogue;

    public GameObject boostDialogue;



    [Header("UI Elements")]

    public Image[] powerUpImages;



    /// <summary>
    /// Flags are checked in a fixed order, with happy customers as 0, no burn as 1, instant cooking
    /// as 2 and double coins as 3. This order decides which slot each icon gets. A flag not saved
    /// as 1 clears its bool.
    /// </summary>
    public void activeAnyPowerUpAvailable() {



        if (PlayerPrefs.GetInt(GameConstants.autoOfCustomer, 0) == 1) {



            isHappyCustomers = true;

            activePowerUp(0);

            CustomAnalytics.logDesignEvent("Customer_Happy_Power_up_active");

        }

        else {

            isHappyCustomers = false;

        }



        if (PlayerPrefs.GetInt(GameConstants.autoOfStoves, 0) == 1) {

            Debug.Log(" Yes Come here no burn");

            isBurntSave = true;

            activePowerUp(1);

            CustomAnalytics.logDesignEvent("No_Burn_Power_up_active");

        }

        else {

            isBurntSave = false;

        }



        if (PlayerPrefs.GetInt(GameConstants.instantOfStoves, 0) == 1) {



            isInstantCooking = true;

            activePowerUp(2);

            CustomAnalytics.logDesignEvent("Instant_cook_Power_up_active");

        }

        else {

            isInstantCooking = false;

        }



        if (PlayerPrefs.GetInt(GameConstants.doubleCoins, 0) == 1) {



            isDoubleCoins = true;

            activePowerUp(3);

            CustomAnalytics.logDesignEvent("Double_coins_Power_up_active");

        }

        else {

            isDoubleCoins = false;

        }

    }



    /// <summary>
    /// This takes the first slot whose status is false and marks it used. Example: slots [true,
    /// false, false] put the icon in slot 1. If no slot is free, currentIndex stays 0 and the icon
    /// moves to slot 0.
    /// </summary>
    void activePowerUp(int powerUpNumber) {



        int currentIndex = 0;

        for (int x = 0; x < positionStatus.Length; x++) {



            if (!positionStatus[x]) {



                positionStatus[x] = true;

                currentIndex = x;



                break;

            }



        }





        gameManager.activePowerUp(powerUpNumber);



        // powerUpImages is indexed by power-up number, so it needs four entries. positions is
        // indexed by slot.
        powerUpImages[powerUpNumber].gameObject.SetActive(true);

        SoundManager._instance.powerUpActiveSound(0.3f);

        // The icon moves from its current place to the slot over one second.
        powerUpImages[powerUpNumber].transform.DOMove(positions[currentIndex].position, 1);



    }



    /// <summary>
    /// Every slot is freed and the four flags are saved as 0, so a later activeAnyPowerUpAvailable
    /// turns nothing on unless a flag is saved as 1 again.
    /// </summary>
    public void resetPowerUps() {



        for (int i = 0; i < positionStatus.Length; i++) {

            positionStatus[i] = false;

        }



        PlayerPrefs.SetInt(GameConstants.autoOfCustomer, 0);

        PlayerPrefs.SetInt(GameConstants.autoOfStoves, 0);

        PlayerPrefs.SetInt(GameConstants.instantOfStoves, 0);

        PlayerPrefs.SetInt(GameConstants.doubleCoins, 0);



    }



    public void clickOnAutoServePowerUp() {



        autoServe.Particles.SetActive(true);



    }



    public void disableAutoServe() {



        // The boost is removed before its particles are hidden.
        autoServe.unBoostItem();

        autoServe.Particles.SetActive(false);



    }





    public void autoServePowerUpisActive() {



        gameManager.autoServePowerUpisActive();

    }



}
