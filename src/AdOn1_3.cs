/*
 * Controls one sweet item. On upgrade it picks its raw and plated sprites from saved upgrade flags
 * and sets its price. On tap it makes a plated copy and passes it to the sweet manager.
 * upgradeItem calls DoActiveItems first, so visibility and the one-time unlock effect are settled
 * before the sprites are chosen.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AdOn1_3 : Sweets
{
    public override void upgradeItem()
    {
        DoActiveItems();
        // The highest tier is checked first. If both the "2" and "1" flags are 1, index 2 wins; if
        // neither is set, index 0 is used. Each sprite array needs at least three entries.
        if (PlayerPrefs.GetInt(GameConstants.upgradeKheer + "2") == 1)
        {
            sweetPlateImage = sweetUpgrade2PlateImage[2];
            transform.GetComponent<Image>().sprite = sweetRawImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeKheer + "1") == 1)
        {
            sweetPlateImage = sweetUpgrade2PlateImage[1];
            transform.GetComponent<Image>().sprite = sweetRawImage[1];
        }
        else
        {
            sweetPlateImage = sweetUpgrade2PlateImage[0];
            transform.GetComponent<Image>().sprite = sweetRawImage[0];
        }
        priceOfItem = ItemsEconomy.instance.PRICE_OF_KHEER;
    }

    public override void DoActiveItems()
    {
        // The item shows if its unlock flag is 1 or byDefaultUnlock is set, and is hidden
        // otherwise.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name, 0) == 1 || byDefaultUnlock)
        {
            // The "Particles" key is set to 1 before the effect plays, so the unlock particles and
            // sound run once per saved profile.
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
            // The clone copies this whole object, unlock particles included. That is why the
            // particles are switched off and raycasts disabled, so the copy never catches taps
            // meant for the original.
            cloneObject = Instantiate(this.transform.gameObject, this.transform.position, Quaternion.identity);
            cloneObject.GetComponent<Image>().sprite = sweetPlateImage;
            cloneObject.GetComponent<Sweets>().unlockParticles.SetActive(false);
            cloneObject.transform.SetParent(this.transform);
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            sweetManager.clickOnSweet(cloneObject);
        }
    }
}
