/*
 * Shows the sauce add-on tied to the chiniesRice dish and serves plated copies of it. upgradeItem
 * calls DoActiveItems to show or hide the object, then uses the saved chiniesRiceUpgraded tier to
 * pick one of three plate sprite arrays and the saved unlockChiniesRiceSauce tier to pick index 0,
 * 1 or 2 in it and in sauceRawImage, and finally reads the price from ItemsEconomy. clickOnItem
 * clones the object with that plate sprite and passes the clone to sauceManager.
 */
using UnityEngine;
using UnityEngine.UI;


public class AdOn2_1 : Sauce
{
    public override void upgradeItem()
    {
        DoActiveItems();
        // The "2" key is checked before "1", so the highest saved tier decides; with no key set to
        // 1 the Upgrade0 array applies. Example: rice tier 2 and sauce tier 1 give
        // sauceUpgrade2PlateImage[1] and sauceRawImage[1].
        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "2", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade2PlateImage[2];
                // Each plate array and sauceRawImage need at least three entries, since index 2 is
                // reachable in every branch.
                GetComponent<Image>().sprite = sauceRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "1", 0) == 1)
            {
                saucePlateImage = sauceUpgrade2PlateImage[1];
                GetComponent<Image>().sprite = sauceRawImage[1];
            }
            else
            {
                saucePlateImage = sauceUpgrade2PlateImage[0];
                GetComponent<Image>().sprite = sauceRawImage[0];
            }
        }
        else if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "1", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade1PlateImage[2];
                GetComponent<Image>().sprite = sauceRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "1", 0) == 1)
            {
                saucePlateImage = sauceUpgrade1PlateImage[1];
                GetComponent<Image>().sprite = sauceRawImage[1];
            }
            else
            {
                saucePlateImage = sauceUpgrade1PlateImage[0];
                GetComponent<Image>().sprite = sauceRawImage[0];
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade0PlateImage[2];
                GetComponent<Image>().sprite = sauceRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "1", 0) == 1)
            {
                saucePlateImage = sauceUpgrade0PlateImage[1];
                GetComponent<Image>().sprite = sauceRawImage[1];
            }
            else
            {
                saucePlateImage = sauceUpgrade0PlateImage[0];
                GetComponent<Image>().sprite = sauceRawImage[0];
            }
        }
        // The price is the same for every tier combination.
        priceOfItem = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE;
    }

    public override void DoActiveItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
            // Using the name in the key keeps the one-time particles separate for each add-on
            // object.
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name + "Particles", 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound(0.3f);
            }
            gameObject.SetActive(true);
        }
        else
        {
            // A locked sauce stays inactive, so clicks never reach it.
            gameObject.SetActive(false);
        }
    }
    public override void clickOnItem()
    {
        if (isClickable)
        {
            Tutorial.instance.offTutorial();
            cloneObject = Instantiate(transform.gameObject, transform.position, Quaternion.identity);
            // The clone copies this object and its children, so the copied unlock particles are
            // turned off before it is shown.
            cloneObject.GetComponent<Sauce>().unlockParticles.SetActive(false);
            cloneObject.GetComponent<Image>().sprite = saucePlateImage;
            cloneObject.transform.SetParent(transform);
            // After reparenting to the original, scale is reset and the image sized to the plate
            // sprite; raycastTarget off stops the clone from catching clicks.
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            sauceManager.clickOnSauce(cloneObject);
        }
    }
}
