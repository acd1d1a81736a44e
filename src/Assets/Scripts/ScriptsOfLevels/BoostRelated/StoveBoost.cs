/*
 * Controls the no-burn stove boost button. Start loads the stored count, shows "+" when none are
 * left, and unlocks the button only when the saved key built from GameConstants.levelNumber and 10
 * is 1; the first unlocked visit also points the tutorial hand at it once. clickOnBoost then turns
 * the boost on, opens the boosts dialog, shows the unlock requirement, or turns the boost off,
 * while the saved autoOfStoves flag records whether it is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoveBoost : Boosts
{
    #region UnityMethod
    void Start()
    {
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN;
        if(numberOfBoostsAvailable == 0)
        {
            textForNumberOfBoosts.text = "+";
        }
		else
        {
            textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString();
        }
        if(PlayerPrefs.GetInt(GameConstants.levelNumber + 10,0) == 1)
        {
            // noBurnBoostFirstUse is set before the hand is shown, so the hand appears once;
            // isFirstTry is passed to the boosts dialog.
            if(PlayerPrefs.GetInt(GameConstants.noBurnBoostFirstUse,0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.noBurnBoostFirstUse, 1);
                Tutorial.instance.MoveHandOnPositionAndClick(gameObject);
                isFirstTry = true;
            }
			else
            {
                isFirstTry = false;
            }
            transform.GetComponent<Image>().color = new Color(1,1,1,1);
            transform.GetChild(1).gameObject.SetActive(true);
            unlocked = true;
        }
		else
        {
            unlocked = false;
        }
        // Cleared on every Start, so each scene begins with the boost off.
        PlayerPrefs.SetInt(GameConstants.autoOfStoves, 0);
    }
    #endregion

    public override void clickOnBoost()
    {
        SoundManager._instance.buttonSound(0.3f);

        // once is never reset here, so the pan sound plays only on the first click of this
        // instance.
        if (!once)
        {
            SoundManager._instance.PlayThis(SoundManager._instance.noBurnPan, 1f);
            once = true;
        }



        Tutorial.instance.offTutorial();
        // While isBuy is false a click tries to turn the boost on; otherwise it turns the boost
        // off.
        if (!isBuy )
        {
            if (unlocked)
            {
                if (numberOfBoostsAvailable >0)
                {
                    boostItem();
                    CustomAnalytics.log_select_content("noburn_boost_enable", AnalyticsConstants.noburn_boost_id);
                }
                else
                {
                    // With no boosts left the click opens the boosts dialog instead.
                    boostsManager.clickOnBoosts(this.gameObject, isFirstTry);
                    CustomAnalytics.logDesignEvent("noburn_boost_dialog_open");
                }
              
            }
			else
            {
                boostsManager.showInformation(unlockReqString);
            }
        }
        else
        {
            unBoostItem();
            CustomAnalytics.log_select_content("noburn_boost_disable", AnalyticsConstants.noburn_boost_id);
        }
    }

    public override void boostItem()
    {
        PlayerPrefs.SetInt(GameConstants.autoOfStoves, 1);

        Debug.Log("Yes Come here");

        // One use is taken from the stored total at the moment the boost is switched on.
        ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_NO_BURN(1);

        boostItemCommon();

        CustomAnalytics.log_select_content("noburn_boost_purchased", AnalyticsConstants.noburn_boost_id);
    }


    public override void unBoostItem()
    {
        // The stored total is set to exactly 1, not increased, and then re-read into the local
        // count.
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN;
        PlayerPrefs.SetInt(GameConstants.autoOfStoves, 0);
        unBoostItemCommon();
    }

}
