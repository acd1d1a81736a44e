/*
 * Drives the auto-serve boost button: it decides whether the boost is unlocked, spends a stored
 * boost when one is held, and otherwise offers a gem purchase through a buy dialogue. Start loads
 * the stored count and the unlock state. clickOnPowerUp routes taps and records in buyStatus
 * whether the dialogue offers a purchase or the shop, and clickOnOkButton then acts on that value.
 * boostItem switches the boost on through PowerUp, and unBoostItem clears the active state and the
 * stored auto-serve value.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AutoServeCustomerBoost : MonoBehaviour
{
    public PowerUp powerUp;

    public GameObject infoDialogue;
    public GameObject buyDialogue;
    public GameObject shopDialogue;

    public GameObject buyGemsButton;
    public GameObject buyBoostButton;
    public GameObject moreGemsRequiredObject;
    public GameObject dialogueInformationPart;
    public int priceOfPowerUp;
    public Text infoText;
    public Text buyInfoText;
    public Text priceText;
    public Text textOfInformation;
    public Text textForNumberOfBoosts;

    public bool isUnlocked;
    public bool isActive;
    public int buyStatus;

    public int numberOfBoostAvailable;

    public GameObject Particles;


    void Start()
    {
		numberOfBoostAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER;
		// With no stored boosts the badge shows "+" instead of a zero.
		if(numberOfBoostAvailable < 1)
		{
			textForNumberOfBoosts.text = "+";
		}
		else
		{
			textForNumberOfBoosts.text = numberOfBoostAvailable.ToString();
		}
        if (PlayerPrefs.GetInt(GameConstants.isautoServeCustomersUnlocked, 0) == 1)
        {
            isUnlocked = true;

        }
        else { isUnlocked = false; }

        // Passing level 18 unlocks the boost and writes the flag, so it stays unlocked on later
        // loads whatever the level.
        if (powerUp.gameManager.levelNumber > 18 || isUnlocked)
        {
            isUnlocked = true;
            this.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            this.transform.GetChild(1).gameObject.SetActive(true);
            PlayerPrefs.SetInt(GameConstants.isautoServeCustomersUnlocked, 1);

        }
    }

    public void clickOnPowerUp()
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popDownSound(0.3f);

        // Taps do nothing while the boost is already active. With stored boosts one is used at
        // once, and only when none are left does the buy dialogue open.
        if (isUnlocked)
        {
			if(numberOfBoostAvailable < 1)
			{
				if (isActive == false)
				{
					if (priceOfPowerUp <= ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME)
					{

						textOfInformation.text = string.Empty;
						priceText.text = priceOfPowerUp.ToString();
						priceText.gameObject.SetActive(true);
						moreGemsRequiredObject.SetActive(false);
						buyGemsButton.SetActive(false);
						buyBoostButton.SetActive(true);
						buyStatus = 0;
						buyInfoText.text = "This Boost Auto Serves the Customers on Table!";
					}
					else
					{
						// Example: a price of 30 with 12 gems shows "Need 18", and buyStatus 1
						// turns the OK button into a route to the shop.
						int gemsNeeded = priceOfPowerUp - ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
						textOfInformation.text = "Need " + gemsNeeded.ToString();
						moreGemsRequiredObject.SetActive(true);
						buyGemsButton.SetActive(true);
						buyBoostButton.SetActive(false);
						buyStatus = 1;
						buyInfoText.text = "This Boost Auto Serves the Customers on Table! \n Out of Gems!";


					}
					dialogueInformationPart.SetActive(true);
					buyDialogue.transform.parent.gameObject.SetActive(true);
					buyDialogue.SetActive(true);
					// Scales the dialogue up to 1.2 and back to 1, 0.2 seconds each way; every
					// dialogue in this class uses the same pop.
					buyDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
					{
						buyDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
					});
				}
			}
			else
			{
				if(isActive == false)
				{
                    boostItem();
				}
				
			}


        }
        else
        {
            infoText.text = "Unlocks at Level 18";
            showInformation();
        }
    }

    void showInformation()
    {
        Tutorial.instance.offTutorial();
        infoDialogue.transform.parent.gameObject.SetActive(true);
        infoDialogue.SetActive(true);
        infoDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            infoDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        });
    }
    public void clickOnOkButton()
    {
        Tutorial.instance.offTutorial();

        // The closing runs on tweens, so the purchase below takes effect while the dialogue is
        // still scaling.
        clickOnCrossButton(buyDialogue);
        if (buyStatus == 0)
        {
            // buyStatus 0 is only set when the gems covered the price at tap time; the gems are
            // deducted here, the display is refreshed and the boost is activated.
            ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME(priceOfPowerUp);
            powerUp.gameManager.showGems();
            SoundManager._instance.powerUpActiveSound(0.3f);
			boostItem();
            CustomAnalytics.spent_virtual_currency("gems", priceOfPowerUp);
			buyDialogue.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            shopDialogue.transform.parent.gameObject.SetActive(true);
            shopDialogue.SetActive(true);
            shopDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
            {
                shopDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
            });
            CustomAnalytics.logDesignEvent("open_shop_from_boost_ui");
        }

    }
    public void clickOnCrossButton(GameObject dialogue)
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popDownSound(0.3f);
        // Hiding waits for both tween steps, and the info section and price text are reset at that
        // point so the next opening starts from a clean dialogue.
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
            {
                dialogue.SetActive(false);
                dialogueInformationPart.SetActive(false);
                priceText.gameObject.SetActive(false);
            });
        });
    }
    public void clickOnCrossButtonOfDialogue(GameObject dialogue)
    {
        SoundManager._instance.buttonSound(0.3f);
        SoundManager._instance.popDownSound(0.3f);
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
            {
                dialogue.SetActive(false);
				dialogue.transform.parent.gameObject.SetActive(false);
            });
        });
    }
    void boostItem()
    {
		// A gem purchase reaches here with no stored boosts, so the stock drops only when a stored
		// boost was actually used.
		if(numberOfBoostAvailable > 0)
		{
        ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_AUTO_SERVE_CUSTOMER(1);
        numberOfBoostAvailable--;
		}



        isActive = true;
        powerUp.autoServePowerUpisActive();
        // Child 0 marks the boost as running, and child 1, the one Start shows on unlock, is
        // hidden while it runs.
        this.transform.GetChild(0).gameObject.SetActive(true);
        this.transform.GetChild(1).gameObject.SetActive(false);
        CustomAnalytics.log_select_content("auto_Customer_boost_purchased", AnalyticsConstants.autoserve_boost_id);
    }

    public  void unBoostItem()
    {
        // Clearing isActive lets clickOnPowerUp accept taps again, and 0 is stored under the
        // auto-serve key.
        isActive = false;
        PlayerPrefs.SetInt(GameConstants.autoServeCustomers, 0);
        Particles.SetActive(false);


    }

    void Update()
    {
        
    }
}
