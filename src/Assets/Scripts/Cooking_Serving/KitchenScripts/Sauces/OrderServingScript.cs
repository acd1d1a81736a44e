/*
 * Holds the shared state for anything that can be served: a product id, the names that make up the
 * order, a price, and flags for tap or auto serving. Subclasses override the click, serving and
 * auto-serve hooks.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.EventSystems;

/// <summary>

/// This class handles all the kitchen work

/// </summary>

public class OrderServingScript : MonoBehaviour, IPointerClickHandler {



    public string idOfProduct;

    public List<string> orderNames = new List<string>();

    public int priceOfServingItem;





    public bool isDrink, isSentToCustomer,isClickable,isAutoServeOn;



    public virtual void OnPointerClick(PointerEventData eventData) {



    }



    private void Start() {



        Debug.Log(gameObject.name);

    }



    /// <summary>
    /// This property reads and writes priceOfServingItem directly. Cake sets it just before
    /// serving.
    /// </summary>
    public int PRICE_OF_SERVING_ITEM {

        get {

            return priceOfServingItem;

        }

        set {

            priceOfServingItem = value;

        }

    }



    public virtual void resetProductID() {

        idOfProduct = string.Empty;

    }



    public virtual void onServingAction()

    {



    }



    /// <summary>
    /// This switches an item from tap serving to auto serving. isClickable is cleared, so click
    /// handlers that check it stop acting.
    /// </summary>
    public virtual void autoServePowerUpisActive() {



        isAutoServeOn = true;

        isClickable = false;

    }



}
