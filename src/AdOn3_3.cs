/*
 * Controls a third sweet item. Saved flags built on GameConstants.unlockGulabJaman choose its raw
 * and plated sprites, and the price comes from ItemsEconomy. A tap makes a plated copy for
 * sweetManager. DoActiveItems runs at the start of each upgrade, so visibility and the one-time
 * unlock effect come first.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AdOn3_3 : Sweets
{
    public override void upgradeItem()
    {
        DoActiveItems();
        // The flags are checked from "2" down to "1". Index 0 is used when neither flag is 1, so
        // both arrays need at least three sprites.
        if (PlayerPrefs.GetInt(GameConstants.unlockGulabJaman + "2") == 1)
        {
            sweetPlateImage = sweetUpgrade2PlateImage[2];
            GetComponent<Image>().sprite = sweetRawImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockGulabJaman + "1") == 1)
        {
            sweetPlateImage = sweetUpgrade2PlateImage[1];
            GetComponent<Image>().sprite = sweetRawImage[1];
        }
        else
        {
            sweetPlateImage = sweetUpgrade2PlateImage[0];
            GetComponent<Image>().sprite = sweetRawImage[0];
        }
       
        priceOfItem = ItemsEconomy.instance.PRICE_OF_GULAB_JAMAN;
    }

    public override void DoActiveItems()
    {
        // The item stays hidden unless its unlock flag is 1 or byDefaultUnlock is true.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name, 0) == 1 || byDefaultUnlock)
        {
            // Because this flag is set to 1 immediately, the particles and the 0.3-volume sound
            // play once per save.
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound(0.3f);
            }
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    public override void clickOnItem()
    {
        if (isClickable)
        {
            Tutorial.instance.offTutorial();
            // Instantiate copies this object with its Sweets component and particles. The clone's
            // particles are switched off and its raycasts disabled so taps still reach the
            // original.
            cloneObject = Instantiate(this.transform.gameObject, this.transform.position, Quaternion.identity);
            cloneObject.GetComponent<Sweets>().unlockParticles.SetActive(false);
            cloneObject.GetComponent<Image>().sprite = sweetPlateImage;
            cloneObject.transform.SetParent(this.transform);
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            sweetManager.clickOnSweet(cloneObject);
        }
    }
}
