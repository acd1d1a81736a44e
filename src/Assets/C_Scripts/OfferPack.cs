/*
 * Controls one offer pop-up: decides whether the offer can be shown, and animates it open and
 * closed. makeAvailableIfConditionMeet sets isAvailabe from PlayerPrefs flags. showOfferPack
 * activates the parent and this panel, logs an analytics event and pops the scale. closePack
 * shrinks the panel, deactivates it and tells offerPackManager to move on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class OfferPack : MonoBehaviour
{
    [Header("Managers")]
    public OfferPackManager offerPackManager;

    public GameObject button;
    [Header("Other Variables")]
    public string offerId;
    public bool isAvailabe;
    public int availabeOnLevel;
    public int offerPackNumber;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void makeAvailableIfConditionMeet()
    {
        // Resets to unavailable first, so an offerPackNumber outside 1–5 or a missing level flag
        // always leaves the offer hidden.
        isAvailabe = false;
        // The key is the level prefix plus availabeOnLevel. The offer needs that level's flag to
        // be 1, and then its own sold flag must still be 0.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + availabeOnLevel, 0) == 1)
        {
            switch (offerPackNumber)
            {
                case 1:
                    if (PlayerPrefs.GetInt(GameConstants.offerPack1Sell, 0) == 0)
                    {
                        isAvailabe = true;
                    }
                    break;
                case 2:
                    if(PlayerPrefs.GetInt(GameConstants.offerPack2Sell, 0) == 0)
                        isAvailabe = true;
                    break;
                case 3:
                    if (PlayerPrefs.GetInt(GameConstants.offerPack3Sell, 0) == 0)
                        isAvailabe = true;
                    break;
                case 4:
                    if (PlayerPrefs.GetInt(GameConstants.offerPack4Sell, 0) == 0)
                        isAvailabe = true;
                    break;
                case 5:
                    if (PlayerPrefs.GetInt(GameConstants.offerPack5Sell, 0) == 0)
                        isAvailabe = true;
                    break;

            }
        }

    }


    public void enableOfferButton()
    {
        button.SetActive(true);
    }

    public void showOfferPack()
    {
        transform.parent.gameObject.SetActive(true);
        gameObject.transform.gameObject.SetActive(true);
        // The event name is the offer id with "_open" added.
        CustomAnalytics.logDesignEvent(offerId + "_open");
        SoundManager._instance.popUpSound(0.3f);
        // Overshoots to 1.2 and settles back to 1 over a total of 0.4 s.
        transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        });
    }


    public void clickOnCrossButton()
    {
        SoundManager._instance.buttonSound(0.3f);
        closePack();
    }

    public void closePack()
    {
        SoundManager._instance.popUpSound(0.3f);
        // Grows slightly and then shrinks to 0.3 before hiding. The manager is only notified after
        // both tweens finish.
        transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(() =>
        {
            transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.2f).OnComplete(() =>
            {
                transform.parent.gameObject.SetActive(false);
                gameObject.transform.gameObject.SetActive(false);
                offerPackManager.showAvailabeOfferPack(false);

            });

        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
