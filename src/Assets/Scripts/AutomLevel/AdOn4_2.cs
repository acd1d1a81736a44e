/*
 * Turns a tap on a salad vegetable into a timed cutting animation, after which three plated copies
 * are handed to the vegetable manager. upgradeItem picks the tier from PlayerPrefs (2, then 1,
 * else 0) and copies that tier's frames into cutAnimation, which startCutting later plays.
 * DoActiveItems shows or hides the item together with its onion plates. isCutting blocks new taps
 * until the coroutine finishes, and activeInstantCooking makes every later cut run without frame
 * delays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdOn4_2 : Vegitables
{
    public Sprite[] cutAnimation1;
    public Sprite[] cutAnimation2;
    public Sprite[] cutAnimation3;
    public Sprite[] cutAnimation;
    /// <summary>
    /// Uncut sprite for the current tier, used to restore the source once the cutting frames end.
    /// </summary>
    Sprite ImageForTable;
    public Sprite[] onionCutInPlate;
    Sprite onionInPlate;
    public GameObject[] onionPlatesForUnlock;
    /// <summary>
    /// isInstantCookOn is never cleared in this class, so once it is set every later cut is
    /// instant.
    /// </summary>
    bool isInstantCookOn, isCutting;
    Coroutine cuttingCoroutine;
    public override void activeInstantCooking()
    {
        isInstantCookOn = true;
    }
    public override void upgradeItem()
    {
        DoActiveItems();
        if (PlayerPrefs.GetInt(GameConstants.upgradePooriSalad + "2", 0) == 1)
        {
            vegiPlateImage = vegiUpgrade2PlateImage[2];
            onionInPlate = onionCutInPlate[2];
            transform.GetComponent<Image>().sprite = vegiRawImage[2];
            ImageForTable = vegiRawImage[2];
            // Copies element by element into the existing cutAnimation array, so cutAnimation1, 2
            // and 3 must each hold at least cutAnimation.Length sprites or this throws.
            for (int i = 0; i < cutAnimation.Length; i++)
            {
                cutAnimation[i] = cutAnimation3[i];
            }
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradePooriSalad + "1", 0) == 1)
        {
            vegiPlateImage = vegiUpgrade2PlateImage[1];
            onionInPlate = onionCutInPlate[1];
            transform.GetComponent<Image>().sprite = vegiRawImage[1];
            ImageForTable = vegiRawImage[1];
            for (int i = 0; i < cutAnimation.Length; i++)
            {
                cutAnimation[i] = cutAnimation2[i];
            }
        }
        else
        {
            onionInPlate = onionCutInPlate[0];
            vegiPlateImage = vegiUpgrade2PlateImage[0];
            ImageForTable = vegiRawImage[0];
            transform.GetComponent<Image>().sprite = vegiRawImage[0];
            for (int i = 0; i < cutAnimation.Length; i++)
            {
                cutAnimation[i] = cutAnimation1[i];
            }
        }
        priceOfItem = ItemsEconomy.instance.PRICE_OF_POORI_SALAD;
    }

    public override void DoActiveItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name + "Particles", 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound(0.3f);
                // Onion plates are switched on only together with the first-unlock effect; on
                // later calls they keep whatever state they already had.
                for (int i = 0; i < onionPlatesForUnlock.Length; i++)
                {
                    onionPlatesForUnlock[i].SetActive(true);
                }
            }
            gameObject.SetActive(true);

        }
        else
        {
            for (int i = 0; i < onionPlatesForUnlock.Length; i++)
            {
                onionPlatesForUnlock[i].SetActive(false);
            }
            gameObject.SetActive(false);
        }
    }
    public override void clickOnItem()
    {
        if (isClickable&&!isCutting)
        {
            if (PlayerPrefs.GetInt(GameConstants.pooriSaladToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }          
            isCutting = true;
            Tutorial.instance.offTutorial();
            if(cuttingCoroutine!=null)
            {
                StopCoroutine(startCutting());
            }
            cuttingCoroutine = StartCoroutine(startCutting());
        }
    }
   
    IEnumerator startCutting()
    {
        int counter = 0;
        float time = 0;
        if (isInstantCookOn)
        {
            time = 0;
            SoundManager._instance.sparckleSound(0.3f);
        }
        else
        {
            SoundManager._instance.choppingSound(0.3f);
            // Spreads the whole animation over five seconds: with 10 frames, each one shows for
            // 0.5 s. Instant mode uses 0, which still yields about a frame per sprite.
            time = 5f / cutAnimation.Length;
        }
        while (true)
        {
            // The loop ends once the last frame has been shown and waited on.
            if (counter >= cutAnimation.Length)
            {
                counter = 0;
                break;
            }
            transform.GetComponent<Image>().sprite = cutAnimation[counter];
            counter++;
            yield return new WaitForSeconds(time);
        }
        // isCutting is cleared before spawning, and the source goes back to the uncut sprite for
        // its tier.
        isCutting = false;
        transform.GetComponent<Image>().sprite = ImageForTable;
        // Three plated clones are made per cut. Each is a full copy of this object, so its
        // particles and raycasts are turned off before the vegetable manager takes it.
        for (int i = 0; i < 3; i++)
        {
            cloneObject = Instantiate(transform.gameObject, transform.position, Quaternion.identity);
            cloneObject.GetComponent<Image>().sprite = onionInPlate;
            cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
            cloneObject.transform.SetParent(transform);
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            vegitableManager.clickeOnVegitable(cloneObject);

        }

    }
}
