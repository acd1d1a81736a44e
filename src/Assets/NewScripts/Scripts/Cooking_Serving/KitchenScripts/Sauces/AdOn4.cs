/*
 * Drives one sauce button in the kitchen. upgradeItem shows or hides the button by its saved
 * unlock state, picks a raw sprite for the button and a plated sprite for its copies from saved
 * upgrade levels, and refreshes the price. clickOnItem and autoServe build a copy dressed with
 * that plated sprite and hand it to the sauce manager. The copy reads saucePlateImage, so
 * upgradeItem must run before the first tap, or the copy shows whatever sprite the field already
 * held.
 */
using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.UI;

/// <summary>

/// This class handles working and upgrading of sauce item

/// </summary>

public class AdOn4 : Sauce {



    /// <summary>
    /// The outer branch chooses the plate array from the highest fish upgrade saved as 1, with
    /// level 2 checked before level 1 and level 0 as the fallback. The inner branch chooses the
    /// index from the highest sauce unlock in the same way. Example: fish level 1 saved and sauce
    /// unlock 2 saved gives sauceUpgrade1PlateImage[2] and sauceRawImage[2]. Every array needs at
    /// least three sprites.
    /// </summary>
    public override void upgradeItem() {



        // This runs first, so a locked item is deactivated here but still gets its sprites and
        // price set below.
        DoActiveItems();

        if (PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "2", 0) == 1) {



            if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "2", 0) == 1) {



                saucePlateImage = sauceUpgrade2PlateImage[2];

                GetComponent<Image>().sprite = sauceRawImage[2];

            }

            else if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "1", 0) == 1) {



                saucePlateImage = sauceUpgrade2PlateImage[1];

                GetComponent<Image>().sprite = sauceRawImage[1];

            }

            else {



                saucePlateImage = sauceUpgrade2PlateImage[0];

                GetComponent<Image>().sprite = sauceRawImage[0];

            }

        }

        else if (PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "1", 0) == 1) {



            if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "2", 0) == 1) {



                saucePlateImage = sauceUpgrade1PlateImage[2];

                GetComponent<Image>().sprite = sauceRawImage[2];

            }

            else if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "1", 0) == 1) {



                saucePlateImage = sauceUpgrade1PlateImage[1];

                GetComponent<Image>().sprite = sauceRawImage[1];

            }

            else {



                saucePlateImage = sauceUpgrade1PlateImage[0];

                GetComponent<Image>().sprite = sauceRawImage[0];

            }

        }

        else {



            if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "2", 0) == 1) {



                saucePlateImage = sauceUpgrade0PlateImage[2];

                GetComponent<Image>().sprite = sauceRawImage[2];

            }

            else if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "1", 0) == 1) {



                saucePlateImage = sauceUpgrade0PlateImage[1];

                GetComponent<Image>().sprite = sauceRawImage[1];

            }

            else {



                saucePlateImage = sauceUpgrade0PlateImage[0];

                GetComponent<Image>().sprite = sauceRawImage[0];

            }

        }



        // The price is read from ItemsEconomy on every call rather than kept from an earlier one.
        priceOfItem = ItemsEconomy.instance.PRICE_OF_SAUCE;



    }



    public override void DoActiveItems() {



        // The item is shown when its per-name unlock flag is saved as 1 or it is unlocked by
        // default. The key includes the GameObject's name, so renaming the object changes which
        // saved flag it reads.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name, 0) == 1 || byDefaultUnlock) {



            // The effect and sound play once across sessions, because the Particles flag is saved
            // as 1 here and every later call skips this block.
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 0) == 0) {

                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound(0.3f);
            }
            this.gameObject.SetActive(true);
        }
        else {



            this.gameObject.SetActive(false);
        }
    }



    public override void clickOnItem() {



        if (isClickable) {


            Tutorial.instance.offTutorial();

            // The copy is made from this whole GameObject, so it also carries this script and the
            // unlock particles, which are turned off next.
            cloneObject = Instantiate(this.transform.gameObject, transform.position, Quaternion.identity);

            cloneObject.GetComponent<Sauce>().unlockParticles.SetActive(false);

            cloneObject.GetComponent<Image>().sprite = saucePlateImage;

            // SetParent keeps the world scale by default, so the local scale is reset to one to
            // match this button.
            cloneObject.transform.SetParent(this.transform);

            cloneObject.transform.localScale = Vector3.one;



            cloneObject.GetComponent<Image>().SetNativeSize();

            // The copy sits over the original and carries the same click handler. Without this it
            // would catch taps meant for the button.
            cloneObject.GetComponent<Image>().raycastTarget = false;

            // setPrice is Sauce's overridable hook, and Sauce's own body is empty.
            setPrice(cloneObject);



            sauceManager.clickOnSauce(cloneObject);



        }

    }



 
    /// <summary>
    /// This builds the same copy as clickOnItem through Sauce.autoServe, but without the
    /// isClickable check.
    /// </summary>
    public override void autoServe() {



        base.autoServe();

    }

}
