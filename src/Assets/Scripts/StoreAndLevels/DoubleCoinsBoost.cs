/*
 * A toolbar boost that sets the GameConstants.doubleCoins player preference to 1 while active,
 * using the Boosts base class helpers. Start reads the double-coins stock from ItemsEconomy and
 * unlocks the boost when a stored flag is set. On the first unlocked appearance it also points the
 * tutorial hand at the button. Clicks follow a fixed order: when locked, they show the
 * requirement; with stock, they activate the boost; with an empty stock, they open the purchase
 * dialog. When isBuy is set, a click deactivates the boost instead.
 */
using GLIB;
using UnityEngine;
using UnityEngine.UI;

public class DoubleCoinsBoost : Boosts
{
    void Start()
    {
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS;
        if (numberOfBoostsAvailable == 0)
        {
            // A zero stock is shown as "+" rather than a number.
            textForNumberOfBoosts.text = "+";
        }
        else
        {
            textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString();
        }

        // The key is GameConstants.levelNumber followed by 15; only a stored 1 unlocks the boost.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 15, 0) == 1)
        {
            // The first-use flag is saved immediately, so the tutorial hand appears only once
            // across sessions.
            if (PlayerPrefs.GetInt(GameConstants.doubleCoinsBoostFirstUse, 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.doubleCoinsBoostFirstUse, 1);
                isFirstTry = true;
                Tutorial.instance.MoveHandOnPositionAndClick(gameObject);
            }
            else
            {
                isFirstTry = false;
            }

            GetComponent<Image>().color = new Color(1, 1, 1, 1);
            unlocked = true;
            transform.GetChild(1).gameObject.SetActive(true);
        }
        else
        {
            unlocked = false;
        }

        // Reset on every start, so double coins is never active when a level opens.
        PlayerPrefs.SetInt(GameConstants.doubleCoins, 0);
    }

    public override void clickOnBoost()
    {
        SoundManager._instance.buttonSound(0.3f);
        if (!once)
        {
            // The announcement sound plays only on this instance's first click.
            SoundManager._instance.PlayThis(SoundManager._instance.doubleCoins, 1f);
            once = true;
        }

        Tutorial.instance.offTutorial();
        if (!isBuy)
        {
            if (unlocked)
            {
                // With stock, the boost activates at once; without stock, the click opens the
                // purchase dialog, passing isFirstTry.
                if (numberOfBoostsAvailable > 0)
                {
                    boostItem();
                    CustomAnalytics.log_select_content(
                        "doublecoin_boost_enable",
                        AnalyticsConstants.doublecoin_boost_id
                    );
                }
                else
                {
                    boostsManager.clickOnBoosts(gameObject, isFirstTry);
                    CustomAnalytics.logDesignEvent("doublecoin_boost_dialog_open");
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
                "doublecoin_boost_disable",
                AnalyticsConstants.doublecoin_boost_id
            );
        }
    }

    public override void boostItem()
    {
        PlayerPrefs.SetInt(GameConstants.doubleCoins, 1);
        ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_DOUBLE_COINS(1);
        boostItemCommon();
        CustomAnalytics.log_select_content(
            "doublecoin_boost_purchased",
            AnalyticsConstants.doublecoin_boost_id
        );
    }

    public override void unBoostItem()
    {
        // The stock is written as exactly 1 and copied back into numberOfBoostsAvailable before
        // the shared deactivation runs.
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 1;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS;
        PlayerPrefs.SetInt(GameConstants.doubleCoins, 0);
        unBoostItemCommon();
    }
}
