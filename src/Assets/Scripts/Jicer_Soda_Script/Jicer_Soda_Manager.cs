/*
 * Unlocks soda juicers and swaps the machine's sprites according to unlock flags stored in
 * PlayerPrefs, then starts every juicer pouring. Finished soda glasses are passed on to the
 * GameManager for placement.
 */
using UnityEngine;
using UnityEngine.UI;

public class Jicer_Soda_Manager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;
    [Header("Scripts")]
    public Juicer_Soda[] juicerSoda;
    [Header("UI Stuff")]
    public Sprite[] upgradeImage;
    public Sprite[] headImage;
    public Image head;

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Every juicer is upgraded first. Next, the highest stored unlock level decides how many
    /// juicers lose their lock and which sprite index is shown. The key is
    /// GameConstants.unlockSodaGlasses plus "2" or "1". Example: "1" set and "2" unset unlocks
    /// juicers 0 and 1 and shows sprites at index 1. With neither flag set, juicer 0 is always
    /// unlocked. The "2" case needs at least three juicers and sprites.
    /// </summary>
    public void upgradeItem()
    {
        for (int i = 0; i < juicerSoda.Length; i++)
        {
            juicerSoda[i].upgradeItem();
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "2", 0) == 1)
        {
            juicerSoda[2].isLocked = false;
            juicerSoda[1].isLocked = false;
            juicerSoda[0].isLocked = false;
            head.sprite = headImage[2];
            GetComponent<Image>().sprite = upgradeImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + "1", 0) == 1)
        {
            juicerSoda[1].isLocked = false;
            juicerSoda[0].isLocked = false;
            GetComponent<Image>().sprite = upgradeImage[1];
            head.sprite = headImage[1];
        }
        else
        {
            juicerSoda[0].isLocked = false;
            GetComponent<Image>().sprite = upgradeImage[0];
            head.sprite = headImage[0];
        }
        // Pouring starts only after the lock states are settled, so every juicer begins with its
        // current lock flag.
        startPouringOfJuicer();
    }

    public void startPouringOfJuicer()
    {
        for (int i = 0; i < juicerSoda.Length; i++)
        {
            juicerSoda[i].startJuicer();
        }
    }

    public void sendSodaGlassOnPositions(GameObject juiceGlass)
    {
        gameManager.sendSodaGlassOnPositions(juiceGlass);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
