/*
 * Routes cooking-station events to the GameManager: meat headed for a stove or a plate, plate
 * image changes, and items dropped in the bin. Upgrades go to every entry in cookingItems, and in
 * the bonus level binned items are counted toward ending that level.
 */
using UnityEngine;

public class CookingItemManager : MonoBehaviour
{
    [Header("Manager")]
    public GameManager gameManager;

    [Header("Scripts")]
    public CookingItem[] cookingItems;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Upgrades each cooking item in array order, and does nothing when the array is empty.
    /// </summary>
    public void upgradeMeat()
    {
        for (int i = 0; i < cookingItems.Length; i++)
        {
            cookingItems[i].upgradeItem();
        }
    }

    public void assignMeatToStove(GameObject item)
    {
        gameManager.assignMeatToStove(item);
    }

    public void placeMeatInPlate(GameObject meat)
    {
        gameManager.placeMeatInPlate(meat);
    }

    public void itemIsInBin(int number)
    {
        gameManager.setSideTargetStatus(number);

        Tutorial.instance.TrashTutorial();

        // Bonus level only: the icon at itemIsInBinIcon is switched off before both counters
        // advance, so the first binned item greys child 0; the third resets both to 0 and ends the
        // bonus level.
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            gameManager.trashUI.transform.GetChild(gameManager.itemIsInBinIcon).GetComponent<UnityEngine.UI.Image>().sprite = gameManager.iconTrash_off;
            gameManager.itemIsInBinCount++;
            gameManager.itemIsInBinIcon++;
            if (gameManager.itemIsInBinCount == 3)
            {
                gameManager.itemIsInBinCount = 0;
                gameManager.itemIsInBinIcon = 0;
                gameManager.bunusLevelOver();
            }
        }
    }

    public void changePlateImage()
    {
        gameManager.changePlateImage();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
