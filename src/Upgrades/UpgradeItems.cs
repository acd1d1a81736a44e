using UnityEngine;
using UnityEngine.UI;

// Base of every upgrade item on the upgrade racks. Each subclass reads its own PlayerPrefs in
// updateStatusOfUpgrade() and applies one upgrade in upgradeClickedItem(); UpgradeItemsManager
// reads the fields below to show, recommend and sell the upgrade.
public abstract class UpgradeItems : MonoBehaviour
{
    [Header("Managers")]
    public UpgradeItemsManager upgradeItemsManager;

    [Header("GameObjects")]
    public GameObject priceInfo;

    [Header("UI Stuff")]
    public Sprite boxImage;
    public Sprite[] upgradeImages;
    public Sprite[] quantityImage;
    public Sprite[] advantageImage;
    public Image finishUpgradeImage;
    public Text coinsInfoText;

    [Header("Other Variables")]
    public int tableNumber;
    public int unlockLevelNumber;
    public int unlockedNumber;
    public int priceOfUpgrade;
    public int effectFactor;
    public int quantityFrom, quantityTo;
    public int advantageFrom, advantageTo;
    public bool isUnlocked;
    public bool isUpgradedComplete;

    public abstract void updateStatusOfUpgrade();

    public abstract void upgradeClickedItem();
}
