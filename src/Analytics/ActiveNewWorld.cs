/*
 * Lets the player open a world only when they hold enough keys, then runs a timed loading bar
 * before switching which world object is shown. When keys fall short, loadWorld asks the menu to
 * explain how many are needed. unlockWorld is a separate step, guarded by a stored flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActiveNewWorld : MonoBehaviour
{

    public MainMenuUI mainMenuUI;
    public GameObject[] worlds;

    public void loadWorld(GameObject gameObject)
    {
        if(ItemsEconomy.instance.GET_KEYS >= gameObject.GetComponent<NewWorld>().needKeys)
        {
            mainMenuUI.loading.SetActive(true);
            StartCoroutine(loadSelectedWorld(gameObject.GetComponent<NewWorld>().worldNumber));
        }
        else
        {
            mainMenuUI.ShowWhyWorldCantOpen(gameObject.GetComponent<NewWorld>().needKeys);
        }
        

    }
    IEnumerator loadSelectedWorld(int worldNumber)
    {
        float counter = 0;
        while (true)
        {
            // The bar rises 0.1 every half second, so it fills in about ten steps, roughly five
            // seconds, before the worlds are swapped.
            counter += 0.1f;
            mainMenuUI.fillLoadingImage.fillAmount = counter;
            yield return new WaitForSeconds(0.5f);
            if (counter >= 1)
            {
                break;
            }
        }
        // worldNumber is matched against array indices, so only the world at that index stays
        // active; a number outside the range hides every world.
        for (int i = 0; i < worlds.Length; i++)
        {
            if (worldNumber == i)
            {
                worlds[i].SetActive(true);

            }
            else
            {
                worlds[i].SetActive(false);
            }
        }
        mainMenuUI.loading.SetActive(false);
        mainMenuUI.fillLoadingImage.fillAmount = 0;
        SoundManager._instance.sparckleSound(0.3f);
    }
    public void unlockWorld()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockNewWorld, 0) == 0)
        {
            PlayerPrefs.SetInt(GameConstants.unlockNewWorld, 1);
            ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 5;
        }
    }
}
