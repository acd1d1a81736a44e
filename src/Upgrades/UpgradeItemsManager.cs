/*
 * Runs the upgrade screen: it tracks every UpgradeItems entry, works out which upgrades the player
 * can afford, and steers them through a confirm dialogue or the coin shop. clickOnItemForUpgrade
 * stores the tapped item in upgradeItemForRequest and sets okStatus, and clickOnOkButton reads
 * both later, so the two must be called in that order. Each check re-reads the coin total from
 * ItemsEconomy into totalCoins. Each item's last child is its recommendation marker;
 * recommendOption shows or hides it, and a completed upgrade hides it.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using DG.Tweening;
using GUIAnimator;

public class UpgradeItemsManager : MonoBehaviour
{


    [Header("Managers")]
    public LevelManager levelManager;

    [Header("Scripts")]
    public UpgradeItems[] upgradeItems;

    [Header("GameObjects")]
    public GameObject unlockItemDialogue;
    public GameObject infoDialogue;
    public GameObject dialogueInformationPart;
    public GameObject quantityInformationPart;
    public GameObject advantageInformationPart;
    public GameObject upgradeItemForRequest;
    public GameObject[] upgradeWindows;
    public GameObject[] allRackWindows;
    public GameObject[] arrows;
    public GameObject shop;

    [Header("UI Stuff")]
    public Text textOfInformation;
    public Image[] quantityImageOfDialogue;
    public Image[] advantageImageOfDialogue;
    public Image coinImageForShop;
    public Text[] textQuantityOfDialogue;
    public Text[] textAdvantageOfDialogue;
    public Text infoDialogueText;

    public int totalCoins;
    public int upgradeReqCoins;
    public int moreCoinsRequired;
    public int okStatus;
    // Start is called before the first frame update
    void Start()
    {
       
    }
    public bool checkIsAllItemsUpgraded()
    {

        // Each item refreshes its status before it is checked. The loop stops at the first
        // unfinished item, and an empty list counts as all upgraded.
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            upgradeItems[i].updateStatusOfUpgrade();
            if(!upgradeItems[i].isUpgradedComplete)
            {
                return false;
            }
        }
        return true;

    }
    public bool shouldUpgradeButtonShow()
    {

        for (int i = 0; i < upgradeItems.Length; i++)
        {

            totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
            // Unlike the recommendation checks, this one ignores whether an item is unlocked, so a
            // locked but affordable item still shows the button.
            if (totalCoins >= upgradeItems[i].priceOfUpgrade && !upgradeItems[i].isUpgradedComplete )
            {

                return true;
            }
        }
        return false;

    }
    /// <summary>
    /// Refreshes the status of every item without checking anything; updateAllUpgrades does the
    /// same.
    /// </summary>
    public void updateAllItemStatus()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            upgradeItems[i].updateStatusOfUpgrade();
        }
    }
    public void recommendOption(UpgradeItems upgradeItem)
    {
        // Markers change only above level 8; at or below it they keep whatever state they had.
        if (levelManager.levelNumber > 8)
        {
            for (int i = 0; i < upgradeItems.Length; i++)
            {

                totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
                // Example: with 400 coins, an unfinished, unlocked 350-coin item shows its marker
                // and a 500-coin item has it hidden.
                if (totalCoins >= upgradeItems[i].priceOfUpgrade && !upgradeItems[i].isUpgradedComplete && upgradeItems[i].isUnlocked)
                {
                    upgradeItems[i].transform.GetChild(upgradeItems[i].transform.childCount - 1).gameObject.SetActive(true);

                }
                else
                { upgradeItems[i].transform.GetChild(upgradeItems[i].transform.childCount - 1).gameObject.SetActive(false); }
            }
        }

    }
    public bool isAnyRecomendationAvailabe()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {

            totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
            // An item also counts only when its tableNumber equals ItemsEconomy.gpNumber.
            if (totalCoins >= upgradeItems[i].priceOfUpgrade && !upgradeItems[i].isUpgradedComplete && upgradeItems[i].isUnlocked && upgradeItems[i].tableNumber == ItemsEconomy.instance.gpNumber)
            {

                return true;
            }
        }
        return false;
    }
    public void clickOnItemForUpgrade(GameObject upgradedItem)
    {
        // The tapped item is kept so that clickOnOkButton and commonInformationForUpgradedItem can
        // work on it once the dialogue is open.
        upgradeItemForRequest = upgradedItem;
        if (upgradeItemForRequest.GetComponent<UpgradeItems>().isUnlocked)
        {

            totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
            upgradeReqCoins = upgradedItem.GetComponent<UpgradeItems>().priceOfUpgrade;
            if (upgradeReqCoins <= totalCoins)
            {


                commonInformationForUpgradedItem();

                // okStatus 1 means the OK button buys the upgrade; 2 means it opens the shop.
                okStatus = 1;

            }
            else
            {
                commonInformationForUpgradedItem();
                // Example: a 500-coin upgrade with 320 coins in hand shows "Need 180".
                moreCoinsRequired = upgradeReqCoins - totalCoins;
                textOfInformation.text = "Need " + moreCoinsRequired.ToString();
                dialogueInformationPart.SetActive(true);
                coinImageForShop.gameObject.SetActive(true);
                okStatus = 2;
            }
            unlockItemDialogue.transform.parent.gameObject.SetActive(true);
            unlockItemDialogue.SetActive(true);
            unlockItemDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
            {
                unlockItemDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
            });
        }
        else
        {
            // A locked item gets the info dialogue naming its unlockLevelNumber instead, and
            // okStatus keeps its previous value.
            infoDialogueText.text = "Unlock after Level " + upgradeItemForRequest.GetComponent<UpgradeItems>().unlockLevelNumber;
            infoDialogue.transform.parent.gameObject.SetActive(true);
            infoDialogue.SetActive(true);
            infoDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
            {
                infoDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
            });

        }
    }

    public void clickOnCrossButton()
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popDownSound(0.3f);
        unlockItemDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
         {
             unlockItemDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
             {
                 // The optional sections are reset here because commonInformationForUpgradedItem
                 // only ever turns them on; left active, they would show on the next item's
                 // dialogue.
                 unlockItemDialogue.transform.parent.gameObject.SetActive(false);
                 advantageInformationPart.SetActive(false);
                 quantityInformationPart.SetActive(false);
                 dialogueInformationPart.SetActive(false);
                 coinImageForShop.gameObject.SetActive(false);
             });
         });
    }
    public void clickOnOkButton()
    {
        // The close runs on tweens, so the purchase or shop opening below happens while the
        // dialogue is still animating.
        clickOnCrossButton();

        // Any status other than 1 opens the shop.
        if (okStatus == 1)
        {
            SoundManager._instance.upgradeItemSound(0.3f);
            // Coins are deducted at the price captured when the dialogue opened, not at a price
            // re-read here.
            ItemsEconomy.instance.SUBTRACT_TOTAL_COINS_OF_GAME(upgradeReqCoins);
            levelManager.showCoins();
            // The item's recommendation marker is hidden because the item has just been upgraded.
            upgradeItemForRequest.transform.GetChild(upgradeItemForRequest.transform.childCount - 1).gameObject.SetActive(false);
            upgradeItemForRequest.GetComponent<UpgradeItems>().upgradeClickedItem();
            // The upgrade count is read after upgradeClickedItem has run, and 1 is subtracted from
            // it for the log.
            CustomAnalytics.upgrade_item(upgradeItemForRequest.name, "Upgrade:"+ (upgradeItemForRequest.GetComponent<UpgradeItems>().unlockedNumber - 1) + ",TableNo:" + upgradeItemForRequest.GetComponent<UpgradeItems>().tableNumber);
            CustomAnalytics.spent_virtual_currency("coins", upgradeReqCoins);
            Debug.Log(upgradeItemForRequest.name + " " + (upgradeItemForRequest.GetComponent<UpgradeItems>().unlockedNumber - 1) + " time"); ;
        }
        else
        {

            shop.transform.parent.gameObject.SetActive(true);
            shop.SetActive(true);
            shop.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
            {
                shop.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
            });
            CustomAnalytics.logDesignEvent("shop_opened_upgrades");


        }
    }
    public void commonInformationForUpgradedItem()
    {

        // An image array that is not empty must hold at least two sprites, from and to, and the
        // dialogue's image and text arrays each need two slots.
        if (upgradeItemForRequest.GetComponent<UpgradeItems>().quantityImage.Length > 0)
        {

            quantityInformationPart.SetActive(true);
            quantityImageOfDialogue[0].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityImage[0];
            quantityImageOfDialogue[1].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityImage[1];
            textQuantityOfDialogue[0].text = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityFrom.ToString();
            textQuantityOfDialogue[1].text = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityTo.ToString();
        }
        if (upgradeItemForRequest.GetComponent<UpgradeItems>().advantageImage.Length > 0)
        {

            advantageInformationPart.SetActive(true);
            advantageImageOfDialogue[0].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageImage[0];
            advantageImageOfDialogue[1].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageImage[1];
            textAdvantageOfDialogue[0].text = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageFrom.ToString();
            textAdvantageOfDialogue[1].text = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageTo.ToString();
        }


    }
    public void clickOnContinueButton()
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popDownSound(0.3f);
        // Closing hides this manager's own object as well as every upgrade window.
        this.gameObject.SetActive(false);
        for (int i = 0; i < upgradeWindows.Length; i++)
        {

            upgradeWindows[i].SetActive(false);
        }
        CustomAnalytics.logDesignEvent("shop_closed_upgrades");
    }
    public void updateAllUpgrades()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            upgradeItems[i].updateStatusOfUpgrade();
        }
    }
    public void clickOnChangeRack(GameObject window)
    {
        // Every arrow animation stops once the player changes racks.
        for (int i = 0; i < arrows.Length; i++)
        {
            arrows[i].GetComponent<Animator>().enabled = false;

        }
        SoundManager._instance.itemTapSound(0.3f);
        // All racks are hidden before the chosen one is shown, so a window taken from
        // allRackWindows ends up as the only active rack.
        for (int i = 0; i < allRackWindows.Length; i++)
        {
            allRackWindows[i].SetActive(false);
        }
        window.SetActive(true);

        CustomAnalytics.logDesignEvent("upgrades_back_forth");
    }
}
