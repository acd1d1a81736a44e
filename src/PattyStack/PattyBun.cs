/*
 * Sets the patty bun sprite and the shared bun price from the saved meat patty upgrade flags.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PattyBun : Bun
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public override void upgradeItem()
    {
        // Checks run from lowest to highest with no else, so the highest saved tier wins; for
        // example, flags 1 and 3 give price 10. With no flag saved, neither price nor sprite
        // changes here.
        if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "1", 0) == 1)
        {
            ItemsEconomy.instance.PRICE_OF_PATTY_BUN = 5;
            bunImages = upgradedBunImage[0];
        }
        if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "2", 0) == 1)
        {
            ItemsEconomy.instance.PRICE_OF_PATTY_BUN = 8;
            bunImages = upgradedBunImage[1];
        }
        if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "3", 0) == 1)
        {
            ItemsEconomy.instance.PRICE_OF_PATTY_BUN = 10;
            bunImages = upgradedBunImage[2];
        }
    }
}
