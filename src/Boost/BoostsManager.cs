/*
 * Runs the gem purchase of a boost. clickOnBoosts fills the buy dialogue from the tapped Boosts
 * component and records selectedBoost and buyStatus; clickOnOkButton reads them later to either
 * spend gems and grant the boost or open the shop. showInformation fills and shows the info
 * dialogue. popUp and popDown share the same DOTween scale pulse. popDown also hides
 * dialogueInformationPart, which clickOnBoosts switches back on before each pop-up. Both closing
 * buttons turn the tutorial hand off first.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// The buy dialogue of the boosts on the objective screen: a boost the player has none of is bought
// with gems (or the shop opens when gems are short); a locked boost tells when it unlocks.
public class BoostsManager : MonoBehaviour
{
    [Header("Managers")]
    public LevelManager levelManager;

    [Header("GameObjects")]
    public GameObject buyDialogue;
    public GameObject infoDialogue;
    public GameObject shopDialogue;
    public GameObject dialogueInformationPart;
    public GameObject moreGemsRequiredObject;
    public GameObject buyGemsButton;
    public GameObject buyBoostButton;

    [Header("UI Stuff")]
    public Image boostImage;
    public Text buyInfoText;
    public Text priceText;
    public Text textOfInformation;
    public Text infoText;

    [Header("Other Variables")]
    public Boosts selectedBoost;
    /// <summary>
    /// 0 when the gems cover the price of selectedBoost, 1 when they fall short. clickOnBoosts sets
    /// it and clickOnOkButton reads it, so OK acts on the state shown when the dialogue opened, not
    /// on the current gems.
    /// </summary>
    public int buyStatus;

    public void clickOnBoosts(GameObject boost, bool isFirstTry)
    {
        SoundManager._instance.popUpSound(0.3f);
        selectedBoost = boost.GetComponent<Boosts>();
        boostImage.sprite = selectedBoost.changeImage;
        priceText.text = selectedBoost.priceOfBoost.ToString();
        // Equal gems are enough: a price of 30 with 30 gems can be bought.
        if (selectedBoost.priceOfBoost <= ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME)
        {
            textOfInformation.text = string.Empty;
            moreGemsRequiredObject.SetActive(false);
            buyGemsButton.SetActive(false);
            buyBoostButton.SetActive(true);
            buyStatus = 0;
            buyInfoText.text = selectedBoost.textForStatement;
        }
        else
        {
            // Example: a price of 30 with 12 gems shows "Need 18".
            int gemsNeeded = selectedBoost.priceOfBoost - ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
            textOfInformation.text = "Need " + gemsNeeded.ToString();
            moreGemsRequiredObject.SetActive(true);
            buyGemsButton.SetActive(true);
            buyBoostButton.SetActive(false);
            buyStatus = 1;
            buyInfoText.text = selectedBoost.textForStatement + " \n Out of Gems!";
        }
        dialogueInformationPart.SetActive(true);
        popUp(buyDialogue);
        if (isFirstTry)
        {
            // First use of this boost: the tutorial hand moves on to the dialogue's button.
            Tutorial.instance.MoveHandOnPositionAndClick(buyStatus == 0 ? buyBoostButton : buyGemsButton);
        }
    }

    public void showInformation(string unlockReqString)
    {
        SoundManager._instance.popUpSound(0.3f);
        infoText.text = unlockReqString;
        popUp(infoDialogue);
    }

    public void clickOnOkButton()
    {
        Tutorial.instance.offTutorial();
        // After a purchase the dialogue's parent is hidden too. When gems are short the parent
        // stays active and the shop dialogue pops up instead.
        popDown(buyDialogue, buyStatus == 0);
        if (buyStatus == 0)
        {
            // Gems are taken before the boost count rises and boostItem runs. showGems then shows
            // the total after the subtraction.
            ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME(selectedBoost.priceOfBoost);
            levelManager.showGems();
            SoundManager._instance.powerUpActiveSound(0.3f);
            addOneBoost();
            selectedBoost.boostItem();
            CustomAnalytics.spent_virtual_currency("gems", selectedBoost.priceOfBoost);
        }
        else
        {
            popUp(shopDialogue);
            CustomAnalytics.logDesignEvent("open_shop_from_boost_ui");
        }
    }

    public void clickOnCrossButton(GameObject dialogue)
    {
        Tutorial.instance.offTutorial();
        // This always hides the parent as well, whichever dialogue is passed.
        popDown(dialogue, true);
    }

    // The gems buy one boost, which boostItem() then uses (and unBoostItem() gives back).
    void addOneBoost()
    {
        // Each setter adds its value, so writing 1 raises the stored count by one. A boost of any
        // other type matches no branch and adds nothing here.
        if (selectedBoost is StoveBoost) ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
        else if (selectedBoost is StoveInstantBoost) ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
        else if (selectedBoost is CustomerBoost) ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 1;
        else if (selectedBoost is DoubleCoinsBoost) ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 1;
    }

    void popUp(GameObject dialogue)
    {
        // The parent is switched on first, because an active child under an inactive parent stays
        // hidden.
        dialogue.transform.parent.gameObject.SetActive(true);
        dialogue.SetActive(true);
        // The dialogue grows to 1.2 in 0.2 s, then settles back to 1. The pulse starts from
        // whatever scale the dialogue already has.
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        });
    }

    void popDown(GameObject dialogue, bool withParent)
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popDownSound(0.3f);
        // Deactivation waits until both 0.2 s tweens finish, about 0.4 s after the tap.
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
            {
                dialogue.SetActive(false);
                dialogueInformationPart.SetActive(false);
                if (withParent)
                {
                    dialogue.transform.parent.gameObject.SetActive(false);
                }
            });
        });
    }
}
