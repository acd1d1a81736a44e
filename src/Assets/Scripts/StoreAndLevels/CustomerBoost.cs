/*
 * A toolbar boost that sets the GameConstants.autoOfCustomer player preference to 1 while active;
 * shared fields and helpers come from the Boosts base class. Start loads the stock from
 * ItemsEconomy and decides the unlock state from a stored flag. It also runs the tutorial hand the
 * first time the boost appears unlocked. A click activates the boost and spends one from stock, or
 * opens the purchase dialog when stock is empty, or shows the unlock requirement when locked. When
 * isBuy is set, a click deactivates it instead.
 */
using GLIB;
using UnityEngine;
using UnityEngine.UI;

public class CustomerBoost : Boosts
{
    void Start()
    {
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY;
        if (numberOfBoostsAvailable == 0)
        {
            // An empty stock shows "+" as an invitation to buy instead of 0.
            textForNumberOfBoosts.text = "+";
        }
        else
        {
            textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString();
        }

        // The key is GameConstants.levelNumber with 14 appended; a stored 1 unlocks the boost.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 14, 0) == 1)
        {
            // The first-use flag is written right away, so the tutorial hand and isFirstTry are
            // set only once across sessions.
            if (PlayerPrefs.GetInt(GameConstants.noAngryCustomerBoostFirstUse, 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.noAngryCustomerBoostFirstUse, 1);
                Tutorial.instance.MoveHandOnPositionAndClick(gameObject);
                isFirstTry = true;
            }
            else
            {
                isFirstTry = false;
            }

            GetComponent<Image>().color = new Color(1, 1, 1, 1);
            transform.GetChild(1).gameObject.SetActive(true);
            unlocked = true;
        }
        else
        {
            unlocked = false;
        }

        // Cleared at every start, so the boost begins each level inactive.
        PlayerPrefs.SetInt(GameConstants.autoOfCustomer, 0);
    }

    public override void clickOnBoost()
    {
        SoundManager._instance.buttonSound(0.3f);
        // The voice line plays only on the first click of this instance.
        if (!once)
        {
            SoundManager._instance.PlayThis(SoundManager._instance.noAngryCustomer, 1f);
            once = true;
        }

        Tutorial.instance.offTutorial();
        // With isBuy false, the click tries to activate the boost; otherwise it deactivates it.
        if (!isBuy)
        {
            if (unlocked)
            {
                if (numberOfBoostsAvailable > 0)
                {
                    boostItem();
                    CustomAnalytics.log_select_content(
                        "cutomer_boost_enable",
                        AnalyticsConstants.customer_boost_id
                    );
                }
                else
                {
                    boostsManager.clickOnBoosts(gameObject, isFirstTry);
                    CustomAnalytics.logDesignEvent("cutomer_boost_dialog_open");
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
            CustomAnalytics.log_select_content(
                "cutomer_boost_disable",
                AnalyticsConstants.customer_boost_id
            );
        }
    }

    public override void boostItem()
    {
        PlayerPrefs.SetInt(GameConstants.autoOfCustomer, 1);
        ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_NO_CUSTOMER_ANGRY(1);
        boostItemCommon();
        CustomAnalytics.log_select_content(
            "cutomer_boost_purchased",
            AnalyticsConstants.customer_boost_id
        );
    }

    public override void unBoostItem()
    {
        // Deactivating writes the stock as exactly 1 and mirrors it into numberOfBoostsAvailable.
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 1;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY;
        PlayerPrefs.SetInt(GameConstants.autoOfCustomer, 0);
        unBoostItemCommon();
    }

    void Update()
    {
    }
}
