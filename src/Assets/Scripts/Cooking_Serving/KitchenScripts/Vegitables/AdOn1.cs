/*
 * Drives the tomato button. upgradeItem first shows or hides the button by its saved unlock state.
 * It then picks the button sprite and the plated sprite from the saved patty upgrade and tomato
 * unlock levels, and sets the tomato salad price. A tap through clickOnItem makes a plated copy of
 * the button and passes it to the vegetable manager. upgradeItem must have run first, or
 * vegiPlateImage holds whatever sprite it had before.
 */
using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.UI;

/// <summary>

/// This class handles working and upgrading of tomato item

/// </summary>

public class AdOn1 : Vegitables {



  
    /// <summary>
    /// The patty upgrade level picks the plate array, checking level 2, then 1, then 0. The highest
    /// tomato unlock saved as 1 picks the index. Example: patty level 2 saved and no tomato unlock
    /// saved gives vegiUpgrade2PlateImage[0] and vegiRawImage[0]. All arrays need at least three
    /// sprites.
    /// </summary>
    public override void upgradeItem() {



        // This runs first, so sprites and price are set even when the button has just been hidden.
        DoActiveItems();

        if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "2", 0) == 1) {



            if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "2", 0) == 1) {



                vegiPlateImage = vegiUpgrade2PlateImage[2];

                transform.GetComponent<Image>().sprite = vegiRawImage[2];

            }

            else if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "1", 0) == 1) {



                vegiPlateImage = vegiUpgrade2PlateImage[1];

                transform.GetComponent<Image>().sprite = vegiRawImage[1];

            }

            else {



                vegiPlateImage = vegiUpgrade2PlateImage[0];

                transform.GetComponent<Image>().sprite = vegiRawImage[0];

            }

        }

        else if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "1", 0) == 1) {



            if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "2", 0) == 1) {



                vegiPlateImage = vegiUpgrade1PlateImage[2];

                transform.GetComponent<Image>().sprite = vegiRawImage[2];

            }

            else if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "1", 0) == 1) {



                vegiPlateImage = vegiUpgrade1PlateImage[1];

                transform.GetComponent<Image>().sprite = vegiRawImage[1];

            }

            else {



                vegiPlateImage = vegiUpgrade1PlateImage[0];

                transform.GetComponent<Image>().sprite = vegiRawImage[0];

            }

        }

        else {



            if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "2", 0) == 1) {



                vegiPlateImage = vegiUpgrade0PlateImage[2];

                transform.GetComponent<Image>().sprite = vegiRawImage[2];

            }

            else if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "1", 0) == 1) {



                vegiPlateImage = vegiUpgrade0PlateImage[1];

                transform.GetComponent<Image>().sprite = vegiRawImage[1];

            }

            else {



                vegiPlateImage = vegiUpgrade0PlateImage[0];

                transform.GetComponent<Image>().sprite = vegiRawImage[0];

            }

        }



        // The price is read again from ItemsEconomy on every upgrade call.
        priceOfItem = ItemsEconomy.instance.PRICE_OF_VEGITABLE_TOMATO_SALAD;



    }



    public override void DoActiveItems() {



        // The saved flag key includes this GameObject's name. byDefaultUnlock shows the button
        // even when no flag is saved.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name, 0) == 1 || byDefaultUnlock) {



            // The flag is saved as 1 before the particles and sound start, so they play once and
            // later calls skip them.
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 0) == 0) {



                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 1);

                unlockParticles.SetActive(true);

                SoundManager._instance.upgradeItemSound(0.3f);

            }



            // The button is activated on every call while it is unlocked, including after the
            // one-time effect.
            this.gameObject.SetActive(true);

        }

        else {



            this.gameObject.SetActive(false);

        }



    }



    public override void clickOnItem() {



        if (isClickable) {

            Tutorial.instance.offTutorial();

            // The copy duplicates this GameObject with all its components, so it has its own
            // unlock particles and click script.
            cloneObject = Instantiate(this.transform.gameObject, transform.position, Quaternion.identity);

            // The plated sprite is set before the particles are turned off. The order of these two
            // steps does not matter.
            cloneObject.GetComponent<Image>().sprite = vegiPlateImage;

            cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);

            cloneObject.transform.SetParent(this.transform);

            // Parenting after Instantiate keeps the world scale, so the local scale is reset to
            // one.
            cloneObject.transform.localScale = Vector3.one;



            // The copy is resized to the plated sprite's own pixel size.
            cloneObject.GetComponent<Image>().SetNativeSize();

            // The copy covers the button and has the same handler. With raycasts off it ignores
            // taps.
            cloneObject.GetComponent<Image>().raycastTarget = false;

            setPrice(cloneObject);

            // The vegetable manager receives the copy. The button stays for later taps.
            vegitableManager.clickeOnVegitable(cloneObject);



        }



    }



    /// <summary>
    /// This only forwards to the base autoServe.
    /// </summary>
    public override void autoServe() {



        base.autoServe();



    }



    public override void disableTouch() {

        base.disableTouch();

    }



    public override void enableTouch() {

        base.enableTouch();

    }

}
