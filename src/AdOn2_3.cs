/*
 * Controls one vegetable item in the same way as the sweet items. Upgrade flags choose the raw
 * sprite shown on the button and the plated sprite given to copies, and the price is set. A tap
 * makes a plated clone and hands it to vegitableManager. upgradeItem runs DoActiveItems first, so
 * a hidden (locked) item still gets its sprites and price assigned.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AdOn2_3 : Vegitables
{
    public override void upgradeItem()
    {
        DoActiveItems();
        // The "2" flag beats the "1" flag, and the fallback is index 0. vegiUpgrade2PlateImage and
        // vegiRawImage therefore need three entries each.
        if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSalad + "2") == 1)
        {
            vegiPlateImage = vegiUpgrade2PlateImage[2];
            GetComponent<Image>().sprite = vegiRawImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSalad + "1") == 1)
        {
            vegiPlateImage = vegiUpgrade2PlateImage[1];
            GetComponent<Image>().sprite = vegiRawImage[1];
        }
        else
        {
            vegiPlateImage = vegiUpgrade2PlateImage[0];
            GetComponent<Image>().sprite = vegiRawImage[0];
        }
        priceOfItem = ItemsEconomy.instance.PRICE_OF_PRATHA_SALAD;
    }

    public override void DoActiveItems()
    {
        // An item is active when its saved unlock flag is 1 or when byDefaultUnlock is set.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name, 0) == 1 || byDefaultUnlock)
        {
            // The separate "Particles" flag is written before the effect plays, so later upgrade
            // calls skip the particles and sound.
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
            // The copy inherits this component and its children, so its particles are turned off.
            // The copy is parented under this item at scale one and ignores raycasts.
            cloneObject = Instantiate(this.transform.gameObject, this.transform.position, Quaternion.identity);
            cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
            cloneObject.GetComponent<Image>().sprite = vegiPlateImage;
            cloneObject.transform.SetParent(this.transform);
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            vegitableManager.clickeOnVegitable(cloneObject);
        }
    }
}
