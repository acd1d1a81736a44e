/*
 * Routes food items, add-ons and power-up commands to the right plate among ten typed plate
 * arrays, and forwards taps on plates to GameManager. Placement methods choose a plate type from
 * the component the item carries, then scan that array in index order and hand the item to the
 * first plate whose flags allow it, so lower indices fill first. On certain levels a tutorial step
 * ID is sent just before placing. Add-ons that no plate accepts are destroyed, while cooked main
 * items that find no free plate are left untouched. Trash handling also counts bonus-level
 * discards and ends the bonus level on the third.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PlateManager : MonoBehaviour {
	[Header("Managers")]
	public GameManager gameManager;

	/// <summary>
	/// Each array is assigned in the Inspector; its order decides which plate of a type gets filled
	/// first.
	/// </summary>
	[Header("Scrips")]
	public PattyPlate[] pattyPlates;
	public FishPlate[] fishPlates;
	public ShashlikPlate[] shashlikPlates;
	public ChiniesRicePlate[] chiniesRicePlates;
	public DosaPlate[] dosaPlates;
	public PooriPlate[] pooriPlates;
	public OnionPlate[] onionPlates;
	public SheeraPlate[] sheeraPlates;
	public JalaibiPlate[] jalaibiPlates;
	public PrathaPlate[] prathaPlates;

	/// <summary>
	/// Hands the tapped plate straight to GameManager.clickedOnItemForServing; no plate state is
	/// checked here.
	/// </summary>
	public void clickedOnPlate(GameObject plateClicked)
	{
		gameManager.clickedOnItemForServing(plateClicked);
	}

	/// <summary>
	/// Upgrades the items of every plate of all ten types; an empty array is simply skipped.
	/// </summary>
	public void upgradePlates()
	{
		for (int i = 0; i < pattyPlates.Length; i++) {
			pattyPlates [i].upgradeItems ();
		}

		for (int i = 0; i < fishPlates.Length; i++) {
			fishPlates [i].upgradeItems ();
		}

		for (int i = 0; i < shashlikPlates.Length; i++) {
			shashlikPlates [i].upgradeItems ();
		}

		for (int i = 0; i < chiniesRicePlates.Length; i++) {
			chiniesRicePlates [i].upgradeItems ();
		}

		for (int i = 0; i < dosaPlates.Length; i++) {
			dosaPlates [i].upgradeItems ();
		}

		for (int i = 0; i < pooriPlates.Length; i++) {
			pooriPlates [i].upgradeItems ();
		}

		for (int i = 0; i < onionPlates.Length; i++) {
			onionPlates [i].upgradeItems ();
		}

		for (int i = 0; i < prathaPlates.Length; i++) {
			prathaPlates [i].upgradeItems ();
		}

		for (int i = 0; i < jalaibiPlates.Length; i++) {
			jalaibiPlates [i].upgradeItems ();
		}

		for (int i = 0; i < sheeraPlates.Length; i++) {
			sheeraPlates [i].upgradeItems ();
		}
	}



	/// <summary>
	/// Puts the bun on the first patty plate that already holds its main item, has no first add-on
	/// yet, and whose orderNames does not contain this bun's nameOfItem. The bun must carry a
	/// TappingItems component. If no plate qualifies, the bun object is destroyed.
	/// </summary>
	public void placePattyBun(GameObject buns)
	{
		
		for (int i = 0; i < pattyPlates.Length; i++) {
			if (pattyPlates [i].isAdOn1Added == false && pattyPlates [i].isMainItemPlaced == true && !pattyPlates [i].orderNames.Contains (buns.GetComponent<TappingItems> ().nameOfItem)) {
				pattyPlates[i].placeBun (buns);
				return;
			}
		}

		Destroy (buns);
	}

	/// <summary>
	/// Only sheera plates get isInstantCook set; no other plate array is touched.
	/// </summary>
	public void activeInstantCooking()
	{
 			for(int i = 0; i < sheeraPlates.Length; i++){
 				sheeraPlates [i].isInstantCook = true;
 			}	
	}



	/// <summary>
	/// Picks the plate array from the item's component, testing Patty, Fish, Shashlik, ChiniesRice,
	/// Dosa, Poori, Bhaji, Jalaibi, Pratha and Kabab in that order, so an object carrying more than
	/// one matches only the first. The first unlocked plate without its main item receives it. If
	/// no plate is free, the method returns and the item stays where it is.
	/// </summary>
	public void placeCookingItemInPlate (GameObject item)
	{
		if (item.GetComponent<Patty> () != null) {
			for (int i = 0; i < pattyPlates.Length; i++) {
				if (pattyPlates [i].isMainItemPlaced == false && pattyPlates[i].isLocked == false) {
					// The tutorial ID goes out before placeItem runs, and only when levelNumber
					// matches exactly.
					if (gameManager.levelNumber == 3) {
						Tutorial.instance.sendIDForTutorial ("A2");
					}
					pattyPlates [i].placeItem (item);
					return;
				}
			}
		} else if (item.GetComponent<Fish> () != null) {
				for (int i = 0; i < fishPlates.Length; i++) {
					if (fishPlates [i].isMainItemPlaced == false && fishPlates[i].isLocked == false) {
						if (gameManager.levelNumber == 4) {
						Tutorial.instance.sendIDForTutorial ("B2");
					}
						fishPlates [i].placeItem (item);
						return;
					}
				}
		} else if(item.GetComponent<Shashlik> () != null){
				for (int i = 0; i < shashlikPlates.Length; i++) {
					if (shashlikPlates [i].isMainItemPlaced == false && shashlikPlates[i].isLocked == false) {
						if (gameManager.levelNumber == 23) {
							Tutorial.instance.sendIDForTutorial ("A2_0");
						}
						shashlikPlates [i].placeItem (item);
						return;
					}
				}
		}else if (item.GetComponent<ChiniesRice> () != null) {
			for (int i = 0; i < chiniesRicePlates.Length; i++) {
				if (chiniesRicePlates [i].isMainItemPlaced == false && chiniesRicePlates[i].isLocked == false) {
					if (gameManager.levelNumber == 24) {
						Tutorial.instance.sendIDForTutorial ("B2_0");
					}
					chiniesRicePlates [i].placeItem (item);
					return;
				}
			}
		}else if (item.GetComponent<Dosa> () != null) {
			for (int i = 0; i < dosaPlates.Length; i++) {
				if (dosaPlates [i].isMainItemPlaced == false && dosaPlates[i].isLocked == false) {
					if (gameManager.levelNumber == 46) {
						Tutorial.instance.sendIDForTutorial ("A2_1");
					}
					dosaPlates [i].placeItem (item);
					return;
				}
			}
		}else if (item.GetComponent<Poori> () != null) {
			for (int i = 0; i < pooriPlates.Length; i++) {
				if (pooriPlates [i].isMainItemPlaced == false && pooriPlates[i].isLocked == false) {
					pooriPlates [i].placeItem (item);
					return;
				}
			}
		}else if (item.GetComponent<Bhaji> () != null) {
			for (int i = 0; i < pooriPlates.Length; i++) {
				if (pooriPlates [i].isBhajiPlaced == false && pooriPlates[i].isLocked == false) {
					pooriPlates [i].placeBhaji (item);
					return;
				}
			}
		}else if (item.GetComponent<Jalaibi> () != null) {
			for (int i = 0; i < sheeraPlates.Length; i++) {
				if (sheeraPlates [i].isMainItemPlaced == false && sheeraPlates[i].isLocked == false) {
					sheeraPlates [i].placeJalaibiOnPlate (item);
					return;
				}
			}
		}else if (item.GetComponent<Pratha> () != null) {
			for (int i = 0; i < prathaPlates.Length; i++) {
				if (prathaPlates [i].isMainItemPlaced == false && prathaPlates[i].isLocked == false) {
					if (gameManager.levelNumber == 47) {
						Tutorial.instance.sendIDForTutorial ("B2_2");
					}
					prathaPlates [i].placeItem (item);
					return;
				}
			}
		}else if( item.GetComponent<Kabab> () != null) {
			for (int i = 0; i < prathaPlates.Length; i++) {
				if (prathaPlates [i].isKababPlaced == false && prathaPlates[i].isLocked == false) {
					Debug.Log (prathaPlates[i].name + " coming inside");
						prathaPlates [i].placeKabab (item);
					return;
				}
			}
		}
	}

	/// <summary>
	/// Same first-free-unlocked-plate rule for jalaibiPlates, but reports the outcome: true once a
	/// plate took the item, false when every plate is full or locked, leaving the object to the
	/// caller.
	/// </summary>
	public bool placeJalaibiInPlate(GameObject jalaibiInPlate){
		for (int i = 0; i < jalaibiPlates.Length; i++) {
			if (jalaibiPlates [i].isMainItemPlaced == false && jalaibiPlates[i].isLocked == false){
				if (gameManager.levelNumber == 46) {
					Tutorial.instance.sendIDForTutorial ("A2_2");
				}
				jalaibiPlates [i].placeItem (jalaibiInPlate);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Goes to the first unlocked poori plate whose canAd_AdOnOf2 allows it, added through adAdOn3;
	/// the return value tells the caller whether any plate accepted it.
	/// </summary>
	public bool clickedOnOnion (GameObject item)
	{
		for (int i = 0; i < pooriPlates.Length; i++) {
			if (pooriPlates [i].canAd_AdOnOf2() && pooriPlates[i].isLocked == false) {
				if (gameManager.levelNumber == 52) {
					Tutorial.instance.sendIDForTutorial ("B3_1");
				}
				pooriPlates [i].adAdOn3 (item);
				return true;
			}
		}
		return false;
	}
		

	/// <summary>
	/// Switches every fish plate to its long-plate image; other plate types are unchanged.
	/// </summary>
	public void changePlateImage()
	{
		for (int i = 0; i < fishPlates.Length; i++) {
			fishPlates [i].changeImageToLongPlate ();
		}
	}

	/// <summary>
	/// Like placePattyBun but for fish plates and without the first-add-on check: any fish plate
	/// holding its main item whose orderNames lacks this bun's name qualifies, otherwise the bun is
	/// destroyed.
	/// </summary>
	public void placeSausageBun(GameObject buns)
	{
		for (int i = 0; i < fishPlates.Length; i++) {
			if (fishPlates [i].isMainItemPlaced == true && !fishPlates [i].orderNames.Contains (buns.GetComponent<TappingItems> ().nameOfItem)) {
				fishPlates[i].placeBun (buns);
				return;
			}
		}

		Destroy (buns);
	}

	/// <summary>
	/// Dispatches an add-on by component type to the matching plate array, using that plate's own
	/// readiness test. Every branch returns right after a successful placement, so reaching the
	/// Destroy at the end means no plate took it. AdOn4_2 differs: it becomes the main item of a
	/// free, unlocked onion plate.
	/// </summary>
	public void adAdOn (GameObject adOn)
	{
		
		if (adOn.GetComponent<AdOn1> () != null) {
			
			for (int i = 0; i < pattyPlates.Length; i++) {
				if (pattyPlates [i].canAdOnAdded () == true) {
					if (gameManager.levelNumber == 5) {
						Tutorial.instance.sendIDForTutorial ("A3");
					}
					pattyPlates [i].adAdOn1 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn2> () != null) {
			for (int i = 0; i < fishPlates.Length; i++) {
				if (fishPlates [i].canAdOnAdded () == true) {
					if (gameManager.levelNumber == 7) {
						Tutorial.instance.sendIDForTutorial ("B3");
					}
					fishPlates [i].adAdOn2 (adOn);
					return;
				}
			}
			// Reached only when no fish plate accepted the add-on, just before it is destroyed.
			Debug.Log ("AdOn2  Reqest");
		}else if (adOn.GetComponent<AdOn1_1> () != null) {
			for (int i = 0; i < shashlikPlates.Length; i++) {
				if (shashlikPlates [i].canAdOnAdded () == true) {
					if (gameManager.levelNumber == 25) {
						Tutorial.instance.sendIDForTutorial ("A3_0");
					}
					shashlikPlates [i].adAdOn1 (adOn);
					return;
				}
			}
		}else if (adOn.GetComponent<AdOn4_1> () != null) {
			for (int i = 0; i < chiniesRicePlates.Length; i++) {
				if (chiniesRicePlates [i].canAd_AdOnOf2() == true) {
						chiniesRicePlates [i].adAdOn3 (adOn);
					return;
				}
			}
		}else if (adOn.GetComponent<AdOn1_2> () != null) {
				for (int i = 0; i < dosaPlates.Length; i++) {
					if (dosaPlates [i].canAdOnAdded () == true) {
						if (gameManager.levelNumber == 6) {
							Tutorial.instance.sendIDForTutorial ("A2_1");
						}
						dosaPlates [i].adAdOn1 (adOn);
						return;
					}
				}
		}else if (adOn.GetComponent<AdOn4_2> () != null) {
			for (int i = 0; i < onionPlates.Length; i++) {
					if (onionPlates [i].isMainItemPlaced == false && onionPlates[i].isLocked == false) {
						onionPlates [i].placeOnionOnPlate (adOn);
						return;
					}
				}
		}else if (adOn.GetComponent<AdOn2_3> () != null) {
				for (int i = 0; i < prathaPlates.Length; i++) {
					if (prathaPlates [i].canAd_AdOnOf3 () == true) {
						prathaPlates [i].adAdOn3 (adOn);
						return;
					}
				}
		}
		Destroy (adOn);
	}

	/// <summary>
	/// Second add-on dispatcher shaped like adAdOn: the component type picks the array, the first
	/// plate whose check passes takes it, and an unplaced add-on is destroyed. Some branches call
	/// the plate's adAdOn1 or adAdOn2 rather than adAdOn3.
	/// </summary>
	public void adAdOn3 (GameObject adOn)
	{
		if (adOn.GetComponent<AdOn3> () != null) {
			
			for (int i = 0; i < pattyPlates.Length; i++) {
				if (pattyPlates [i].canAd_AdOnOf1() == true) {
					pattyPlates [i].adAdOn3 (adOn);
					return;
				}
			}
		} else if (adOn.GetComponent<AdOn4> () != null) {
			for (int i = 0; i < fishPlates.Length; i++) {
				if (fishPlates [i].canAd_AdOnOf2 () == true) {
					fishPlates [i].adAdOn3 (adOn);
					return;
				}
			}
		}else if (adOn.GetComponent<AdOn3_1> () != null) {
			for (int i = 0; i < shashlikPlates.Length; i++) {
				if (shashlikPlates [i].canAd_AdOnOf1 () == true) {
					shashlikPlates [i].adAdOn3 (adOn);
					return;
				}
			}
		}else if (adOn.GetComponent<AdOn2_1> () != null) {
				for (int i = 0; i < chiniesRicePlates.Length; i++) {
					if (chiniesRicePlates [i].canAdOnAdded () == true) {
						if (gameManager.levelNumber == 27) {
							Tutorial.instance.sendIDForTutorial ("B3_0");
						}
						chiniesRicePlates [i].adAdOn2 (adOn);
						return;
					}
			}
		}else if (adOn.GetComponent<AdOn3_2> () != null) {
				for (int i = 0; i < dosaPlates.Length; i++) {
					if (dosaPlates [i].canAd_AdOnOf1 () == true) {
						if (gameManager.levelNumber == 10) {
							Tutorial.instance.sendIDForTutorial ("A3_1");
						}
						dosaPlates [i].adAdOn3 (adOn);
						return;
					}
				}
		}else if (adOn.GetComponent<AdOn2_2> () != null) {
			for (int i = 0; i < pooriPlates.Length; i++) {
					if (pooriPlates [i].canAdOnAdded () == true) {
						if (gameManager.levelNumber == 12) {
							Tutorial.instance.sendIDForTutorial ("B3_1");
						}
						pooriPlates [i].adAdOn2 (adOn);
						return;
					}
				}
		}else if (adOn.GetComponent<AdOn4_3> () != null) {
				for (int i = 0; i < prathaPlates.Length; i++) {
					if (prathaPlates [i].canAdOnAdded () == true) {
						if (gameManager.levelNumber == 52) {
							Tutorial.instance.sendIDForTutorial ("B3_2");
						}
						prathaPlates [i].adAdOn2 (adOn);
						return;
					}
				}
			}else if (adOn.GetComponent<AdOn1_3> () != null) {
				for (int i = 0; i < jalaibiPlates.Length; i++) {
					if (jalaibiPlates [i].canAdOnAdded () == true) {
						if (gameManager.levelNumber == 50) {
							Tutorial.instance.sendIDForTutorial ("A3_2");
						}
						jalaibiPlates [i].adAdOn1 (adOn);
						return;
					}
				}
		}else if (adOn.GetComponent<AdOn3_3> () != null) {
				for (int i = 0; i < jalaibiPlates.Length; i++) {
					if (jalaibiPlates [i].canAd_AdOnOf3 () == true) {
						jalaibiPlates [i].adAdOn3 (adOn);
						return;
					}
				}
		}
		Destroy (adOn);
	}


	/// <summary>
	/// Records a discarded item: GameManager updates the side target with number and the trash
	/// tutorial is notified. In a bonus level the next trash icon is switched off and both counters
	/// advance; discards one, two and three turn off icons 0, 1 and 2, and the third resets both
	/// counters to 0 and calls bunusLevelOver.
	/// </summary>
	public void itemIsInBin(int number)
	{		
		gameManager.setSideTargetStatus(number);
		Tutorial.instance.TrashTutorial ();;
		if (PlayerPrefs.GetInt (GameConstants.bunusLevelCheck, 0) == 1) {
			// itemIsInBinIcon serves as the child index into trashUI, so it must be read before it
			// is incremented.
			gameManager.trashUI.transform.GetChild (gameManager.itemIsInBinIcon).GetComponent<Image> ().sprite = gameManager.iconTrash_off;
			gameManager.itemIsInBinCount++;
			gameManager.itemIsInBinIcon++;

			if (gameManager.itemIsInBinCount == 3) {
				gameManager.itemIsInBinCount = 0;
				gameManager.itemIsInBinIcon = 0;
				gameManager.bunusLevelOver ();
			}
		}
	}

	/// <summary>
	/// Same bonus-level strike counting as itemIsInBin, without the side-target update or tutorial
	/// call; when the bonus flag is not 1 it does nothing.
	/// </summary>
	public void checkForBunusLevelFail(){
		if (PlayerPrefs.GetInt (GameConstants.bunusLevelCheck, 0) == 1) {
			gameManager.trashUI.transform.GetChild (gameManager.itemIsInBinIcon).GetComponent<Image> ().sprite = gameManager.iconTrash_off;
			gameManager.itemIsInBinCount++;
			gameManager.itemIsInBinIcon++;
			if (gameManager.itemIsInBinCount == 3) {
				gameManager.itemIsInBinCount = 0;
				gameManager.itemIsInBinIcon = 0;
				gameManager.bunusLevelOver ();
			}
		}
	}

	/// <summary>
	/// Only patty and fish plates are freed here.
	/// </summary>
	public void doFreePlates()
	{
		for (int i = 0; i < pattyPlates.Length; i++) {
			pattyPlates [i].doFreePlates ();
		}

		for (int i = 0; i < fishPlates.Length; i++) {
			fishPlates [i].doFreePlates ();
		}
	}

	void Start () {
			
	}



	/// <summary>
	/// Turns on auto-serve for eight plate types; onion and sheera plates are not included.
	/// </summary>
	public void autoServePowerUpisActive()
	{
		for (int i = 0; i < pattyPlates.Length; i++) {
			pattyPlates [i].autoServePowerUpisActive ();
		}

		for (int i = 0; i < fishPlates.Length; i++) {
			fishPlates [i].autoServePowerUpisActive ();
		}

		for (int i = 0; i < shashlikPlates.Length; i++) {
			shashlikPlates [i].autoServePowerUpisActive ();
		}

		for (int i = 0; i < chiniesRicePlates.Length; i++) {
			chiniesRicePlates [i].autoServePowerUpisActive ();
		}

		for (int i = 0; i < dosaPlates.Length; i++) {
			dosaPlates [i].autoServePowerUpisActive ();
		}

		for (int i = 0; i < pooriPlates.Length; i++) {
			pooriPlates [i].autoServePowerUpisActive ();
		}

		for (int i = 0; i < prathaPlates.Length; i++) {
			prathaPlates [i].autoServePowerUpisActive ();
		}

		for (int i = 0; i < jalaibiPlates.Length; i++) {
			jalaibiPlates [i].autoServePowerUpisActive ();
		}
	}

	/// <summary>
	/// Asks plates of the same eight types to serve what they have ready, in the fixed order patty,
	/// fish, shashlik, chiniesRice, dosa, poori, pratha, jalaibi.
	/// </summary>
	public void serveReadyItems()
	{
		for (int i = 0; i < pattyPlates.Length; i++) {
			pattyPlates [i].serveReadyItems ();
		}

		for (int i = 0; i < fishPlates.Length; i++) {
			fishPlates [i].serveReadyItems ();
		}

		for (int i = 0; i < shashlikPlates.Length; i++) {
			shashlikPlates [i].serveReadyItems ();
		}

		for (int i = 0; i < chiniesRicePlates.Length; i++) {
			chiniesRicePlates [i].serveReadyItems ();
		}

		for (int i = 0; i < dosaPlates.Length; i++) {
			dosaPlates [i].serveReadyItems ();
		}

		for (int i = 0; i < pooriPlates.Length; i++) {
			pooriPlates [i].serveReadyItems ();
		}

		for (int i = 0; i < prathaPlates.Length; i++) {
			prathaPlates [i].serveReadyItems ();
		}

		for (int i = 0; i < jalaibiPlates.Length; i++) {
			jalaibiPlates [i].serveReadyItems ();
		}
	}
}
