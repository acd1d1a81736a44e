/*
 * Base class for serving plates. Items are stacked under parentOfItems, their names collect in
 * orderNames, and the plate manager later receives the plate as an order. Subclasses fill in the
 * empty virtual hooks for placing items and double taps. doFreePlates empties the plate. In
 * auto-serve mode, serveAutoItem sends a plate that holds its main item after a short delay.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.EventSystems;
/// <summary>

/// This class handles all the kitchen work

/// </summary>
public class Plate : OrderServingScript {



    [Header("Managers")]

    public PlateManager plateManager;



    [Header("Positions")]

    public Transform originalPosition;

    public Transform positionOfItems;

    public Transform parentOfItems;

    public Transform trash;



    [Header("Other Variables")]

    public string nameOfItem;

    public Coroutine doubleTapCoroutine;



    public bool isAdOn3Added, isMainItemPlaced;

    public GameObject lockOfPlate;

    public bool isLocked, isUpgraded;

    public int unlockedNumber, doubleTap, priceOfItems;



    Coroutine autoServeCoroutine;



    void Start() {



    }



    public virtual void upgradeItems() {

        



    }



    public void placeBun(GameObject buns) {



        SoundManager._instance.placePlateSound(0.3f);

        buns.transform.SetParent(parentOfItems);

        // Sibling index 0 draws the bun first, beneath any items added later.
        buns.transform.SetSiblingIndex(0);

        buns.transform.position = positionOfItems.position;

        buns.GetComponent<Animation>().Play();

        // The bun's name joins the list that records what the plate holds.
        orderNames.Add(buns.GetComponent<TappingItems>().nameOfItem);



    }



    public virtual void placeItem(GameObject item)

    {



    }



    public virtual void stopDoubleTapCoroutine() {



    }



    public virtual void increaseDoubleTapCounter() {





    }



    public virtual void doFreePlates() {



        // Destroy takes effect at the end of the frame, so childCount stays the same during the
        // loop and every index remains valid.
        for (int i = 0; i < parentOfItems.transform.childCount; i++) {



            Destroy(parentOfItems.transform.GetChild(i).gameObject);

        }



        // The id, names and flags are cleared together so the next order starts from an empty
        // plate.
        idOfProduct = string.Empty;

        orderNames.Clear();

        isMainItemPlaced = false;

        isAdOn3Added = false;



    }



   
    
  

    public override void autoServePowerUpisActive() {

        base.autoServePowerUpisActive();

    }



    public void serveReadyItems()
    {

        serveAutoItem();

    }



    public virtual void serveAutoItem() {



        // The plate is served only in auto mode, only while it is active, and only after the main
        // item is placed.
        if (isAutoServeOn && gameObject.activeSelf && isMainItemPlaced) {



            // Stopping the pending coroutine first keeps at most one delayed serve per plate. A
            // repeated call restarts the 0.5 s wait.
            if (autoServeCoroutine != null) {

                StopCoroutine(autoServeCoroutine);

            }



            autoServeCoroutine = StartCoroutine(servePlateAuto());

        }



    }



    IEnumerator servePlateAuto() {





        // If the plate is deactivated during this wait, the coroutine stops and no serve happens.
        yield return new WaitForSeconds(0.5f);

        plateManager.clickedOnPlate(this.gameObject);



    }



}
