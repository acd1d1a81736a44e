/*
 * A sauce add-on button that is shown only when unlocked. When tapped, it creates a copy with the
 * plate sprite for the sauce manager to place. Its raw and plate sprites follow the saved sauce
 * upgrade level, and its price comes from ItemsEconomy.
 */
using UnityEngine;
using DG.Tweening;

public class AdOn2_2 : Sauce
{    
    public override void upgradeItem()
    {
        // Active state is decided before the sprites, and the sprites and price are applied
        // whether or not the item stays active.
        DoActiveItems();

         // Levels are tested from 2 down to 1, so the highest saved level wins. If neither is
         // saved, index 0 is used.
         if(PlayerPrefs.GetInt(GameConstants.upgradePooriSauce + "2",0) == 1){
            saucePlateImage = sauceUpgrade2PlateImage[2];
            GetComponent<UnityEngine.UI.Image>().sprite = sauceRawImage[2];
        }else if(PlayerPrefs.GetInt(GameConstants.upgradePooriSauce+"1",0) == 1){
            saucePlateImage = sauceUpgrade2PlateImage[1];
            GetComponent<UnityEngine.UI.Image>().sprite = sauceRawImage[1];
        }else
        {
            saucePlateImage = sauceUpgrade2PlateImage[0];
            GetComponent<UnityEngine.UI.Image>().sprite = sauceRawImage[0];
        }
        
        priceOfItem = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE;
    }

    public override void DoActiveItems(){
         // The unlock flag is read under the prefix plus the GameObject's name. byDefaultUnlock
         // shows the item without any saved flag.
         if(PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name,0) == 1 || byDefaultUnlock)
        {
             // The "Particles" flag is written on first unlock, so the particles and upgrade sound
             // fire once per item name.
             if(PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name + "Particles",0) == 0){
                 PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 1);
                 unlockParticles.SetActive(true);
                 SoundManager._instance.upgradeItemSound();
             }
             gameObject.SetActive(true);
        }else
        {
            gameObject.SetActive(false);
        }
    }

    public override void clickOnItem()
    {
        if(isClickable){
            Tutorial.instance.offTutorial();
            // Instantiating this object copies its active particles, which is why the clone turns
            // them off. The clone is parented here at native size with raycasts off, priced, and
            // passed to the sauce manager.
            cloneObject =  Instantiate(transform.gameObject, transform.position, Quaternion.identity);
            cloneObject.GetComponent<Sauce>().unlockParticles.SetActive(false);
            cloneObject.GetComponent<UnityEngine.UI.Image>().sprite = saucePlateImage;
            cloneObject.transform.SetParent(transform);      
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
            cloneObject.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
            
            setPrice(cloneObject);
            sauceManager.clickOnSauce(cloneObject);
        }    
    }   

    
}
