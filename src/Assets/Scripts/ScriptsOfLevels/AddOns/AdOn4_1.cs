/*
 * Shows a salad add-on tied to the chiniesRice dish and serves plated copies of it. upgradeItem
 * first runs DoActiveItems to show or hide the object, then the chiniesRiceUpgraded tier selects
 * one of three plate sprite arrays and the unlockChinies_Rice_Salad tier selects index 0, 1 or 2
 * in that array and in vegiRawImage, then the price is read from ItemsEconomy. clickOnItem clones
 * the object with the chosen plate sprite and passes the clone to vegitableManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdOn4_1 : Vegitables
{
    public override void upgradeItem()
    {
        DoActiveItems();
        // Higher tiers are tested first, so a 1 under "2" overrides "1"; with neither set the
        // Upgrade0 array is used. Example: rice tier 1 and salad tier 2 select
        // vegiUpgrade1PlateImage[2] and vegiRawImage[2].
        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "2", 0) == 1)
        {
            //show upgrade 2 image transform 1
            if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "2", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade2PlateImage[2];
                // The counter sprite follows only the salad tier, so the rice tier changes only
                // what clones look like.
                transform.GetComponent<Image>().sprite = vegiRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "1", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade2PlateImage[1];
                transform.GetComponent<Image>().sprite = vegiRawImage[1];
            }
            else
            {
                vegiPlateImage = vegiUpgrade2PlateImage[0];
                transform.GetComponent<Image>().sprite = vegiRawImage[0];
            }
        }
        else if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "1", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "2", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade1PlateImage[2];
                transform.GetComponent<Image>().sprite = vegiRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "1", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade1PlateImage[1];
                transform.GetComponent<Image>().sprite = vegiRawImage[1];
            }
            else
            {
                vegiPlateImage = vegiUpgrade1PlateImage[0];
                transform.GetComponent<Image>().sprite = vegiRawImage[0];
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "2", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade0PlateImage[2];
                transform.GetComponent<Image>().sprite = vegiRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "1", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade0PlateImage[1];
                transform.GetComponent<Image>().sprite = vegiRawImage[1];
            }
            else
            {
                vegiPlateImage = vegiUpgrade0PlateImage[0];
                transform.GetComponent<Image>().sprite = vegiRawImage[0];
            }
        }
        // The same price is set for every tier combination.
        priceOfItem = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SALAD;
    }

    public override void DoActiveItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
            // The Particles flag is stored before the effect plays, so particles and sound appear
            // only the first time this name is seen unlocked.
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
            // Without a saved unlock or byDefaultUnlock the item stays hidden.
            gameObject.SetActive(false);
        }
    }
    public override void clickOnItem()
    {
        if (isClickable)
        {
            Tutorial.instance.offTutorial();
            cloneObject = Instantiate(transform.gameObject, transform.position, Quaternion.identity);
            cloneObject.GetComponent<Image>().sprite = vegiPlateImage;
            // The clone duplicates this object with its children, so its copied unlock particles
            // are switched off.
            cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
            cloneObject.transform.SetParent(transform);
            // After parenting under the original, scale is reset and the image sized to the plate
            // sprite; raycastTarget off keeps the clone from catching clicks.
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            vegitableManager.clickeOnVegitable(cloneObject);
        }
    }

}
