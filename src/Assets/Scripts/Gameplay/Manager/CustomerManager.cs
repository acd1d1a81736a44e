/*
 * Runs the customer side of a level. It takes the first unsent Customer from a fixed pool, seats
 * it at the first free CustomerStayPosition, and tracks it in customerOnTableList until it is
 * removed. Clicked items are matched against the order IDs of waiting customers and tweened into
 * the matching order slot, after which rewards, combo coins and persistent serve counters are
 * updated. It also picks target customers for cupcake and candy power-ups by list index, passes
 * power-up flags to every pooled customer, and counts angry customers in the bonus level.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomerManager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;
    public Coroutine positionCoroutine;
    [Header("Scripst")]
    public CustomerStayPosition[] customerStayPosition;
    public Customer[] customer;

    /// <summary>
    /// Customers currently seated; the indexes returned by isAnyCustomerAngry and
    /// isAnyCustomerWaiting point into this list, not into the customer array.
    /// </summary>
    public List<Customer> customerOnTableList = new List<Customer>();

    /// <summary>
    /// Bonus-level count of angry customers, reset to 0 on the third.
    /// </summary>
    public int angryCustomerCounter = 0;
    // Start is called before the first frame update

    void Start()
    {
        
    }

    /// <summary>
    /// Counts served customers in PlayerPrefs across sessions; because of the equality check, the
    /// gem value is set only when the count reaches exactly 500.
    /// </summary>
    public void customerServed()
    {
        int _counter = PlayerPrefs.GetInt(GameConstants.customerServingCounter, 0);
        _counter++;
        PlayerPrefs.SetInt(GameConstants.customerServingCounter, _counter);

        if (_counter == 500)
        {
            ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 5;
        }
    }

    /// <summary>
    /// Only the first matching order slot of the first waiting customer in list order gets the
    /// item, and the return stops any further matching.
    /// </summary>
    public void clickedOnItem(GameObject clickedItem)
    {
        for (int i = 0; i < customerOnTableList.Count; i++)
        {
            if (customerOnTableList[i].isWaiting)
            {
                for (int j = 0; j < customerOnTableList[i].orderID.Count; j++)
                {
                    if (clickedItem.GetComponent<OrderServingScript>().idOfProduct.Equals(customerOnTableList[i].orderID[j]))
                    {
                        SoundManager._instance.itemThrowSound(0.3f);
                        clickedItem.GetComponent<OrderServingScript>().isSentToCustomer = true;
                        // Overwriting the matched ID keeps this order slot from matching a second
                        // clicked item while the serve tween is still running.
                        customerOnTableList[i].orderID[j] = "Garbage_Customer";
                        clickedItem.GetComponent<OrderServingScript>().resetProductID();
                        serveItem(customerOnTableList[i], j , clickedItem);
                        return;
                    }
                }
            }

        }
        // No customer wanted the item; outside auto-serve, a click on a plate counts toward that
        // plate's double-tap handling.
        if (!gameManager.powerUps.autoServe.isActive)
        {
            if (clickedItem.GetComponent<Plate>() != null)
            {
                clickedItem.GetComponent<Plate>().increaseDoubleTapCounter();
            }

        }
    }

    public void setTotalTimeOfCustomer(int targetLCustomerTime)
    {
        for (int i = 0; i < customer.Length; i++)
        {
            customer[i].setTimeOfCustomer(targetLCustomerTime);
        }
    }

    /// <summary>
    /// Shrinks the item to 0.3 scale over 0.2 s while moving it to the customer's order bubble over
    /// 0.4 s; all the bookkeeping waits until the move completes.
    /// </summary>
    void serveItem(Customer customer, int orderNumber, GameObject item)
    {
        item.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.2f);
        float serveTimeDuration = 0.4f;
        if (item.transform != null)
        {
            item.transform.DOMove(customer.orders[orderNumber].transform.position, serveTimeDuration).OnComplete(() =>
            {
                customer.orders[orderNumber].SetActive(false);

                for (int i = 0; i < customer.orders[orderNumber].transform.childCount; i++)
                {
                    customer.orders[orderNumber].transform.GetChild(i).gameObject.SetActive(false);
                }

                SoundManager._instance.itemRecieveSound(0.3f);
                // The item's price is added both to the customer's reward and to the combo coins.
                customer.rewardOfItems += item.GetComponent<OrderServingScript>().priceOfServingItem;
                customer.getDishesAndSet();
                customer.gotFood();

                gameManager.adComboCoins(item.GetComponent<OrderServingScript>().priceOfServingItem);
                item.GetComponent<OrderServingScript>().onServingAction();

                dishServed(item);

            });
        }
    }

    /// <summary>
    /// Persistent dish and drink counters; each sets the gem value only when it reaches exactly 500
    /// or 100 respectively.
    /// </summary>
    private void dishServed(GameObject item)
    {
        int _counter = PlayerPrefs.GetInt(GameConstants.dishServingCounter, 0);
        _counter++;
        PlayerPrefs.SetInt(GameConstants.dishServingCounter, _counter);

        if (_counter == 500)
        {
            ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 5;
        }

        if (item.GetComponent<OrderServingScript>().isDrink)
        {
            int _drinkcounter = PlayerPrefs.GetInt(GameConstants.drinkServingCounter, 0);
            _drinkcounter++;
            PlayerPrefs.SetInt(GameConstants.drinkServingCounter, _drinkcounter);

            if (_drinkcounter == 100)
            {
                ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 5;
            }
        }
    }


    public void sendNextCustomer()
    {
        if (gameManager != null)
        {
            gameManager.sendNextCustomer();
        }
    }
    


    /// <summary>
    /// Claims the first pool customer not yet sent, then seats it in the first unoccupied stay
    /// position and hands it the order list and target number.
    /// </summary>
    public void sendCustomerWithOrder(List<string> orderIDs , int targetedObjectNumber)
    {
        Customer _customer = null;

        for (int i = 0; i < customer.Length; i++)
        {
            if (!customer[i].isSent)
            {
                customer[i].isSent = true;
                _customer = customer[i];

                // Levels 1 and 21 rotate the claimed customer to the end of the array: with [A
                // sent, B, C], B is claimed at i = 1 and the array becomes [A, C, B].
                if (gameManager.levelNumber == 1 || gameManager.levelNumber == 21)
                {
                    for (int j = i; j < customer.Length - 1; j++)
                    {
                        if (customer[j] != null)
                        {
                            customer[j] = customer[j + 1];
                        }
                    }
                    customer[customer.Length - 1] = _customer;
                }

                break;
            }
        }

        if (_customer != null)
        {
            for (int i = 0; i < customerStayPosition.Length; i++)
            {
                if (!customerStayPosition[i].isOccupied)
                {
                    customerStayPosition[i].isOccupied = true;
                    customerStayPosition[i].customerHoldingSpace = _customer;
                    customerOnTableList.Add(_customer);
                    _customer.customerStayPosition = customerStayPosition[i];
                    _customer.sendCustomerWithOrder(orderIDs , targetedObjectNumber);
                    break;
                }
            }
        }
        else
        {
            // Reached only when every pooled customer has already been sent.
            gameManager.customerCounter--;
        }
    }

    

    /// <summary>
    /// Returns the list index of the angry customer with the smallest timeOfCustomer, the first one
    /// winning ties, or -1. Index 0 is only a starting candidate, and any angry entry replaces it
    /// while it is not angry: with times 5 (calm), 8 (angry), 3 (angry), the pick moves to 1 and
    /// then to 2.
    /// </summary>
    public int isAnyCustomerAngry()
    {
        if (customerOnTableList.Count > 0)
        {
            int _angryCustomerNumber = 0;
            for (int i = 0; i < customerOnTableList.Count; i++)
            {
                if (customerOnTableList[i].isAngery)
                {
                    if (!customerOnTableList[_angryCustomerNumber].isAngery || customerOnTableList[_angryCustomerNumber].timeOfCustomer > customerOnTableList[i].timeOfCustomer)
                    {
                        _angryCustomerNumber = i;
                    }

                }
            }
            if (customerOnTableList[_angryCustomerNumber].isAngery)
            {
                return _angryCustomerNumber;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the list index of the waiting customer with the lowest timeOfCustomer, using
    /// targetLCustomerTime as the starting bound; because of &gt;=, a later equal time wins, so
    /// times 4, 2, 2 give index 2. Returns 10 when the list is empty or nobody is waiting.
    /// </summary>
    public int isAnyCustomerWaiting()
    {
        float _waitingTime = gameManager.targetLCustomerTime;
        int _customerNumber = 0;

        bool _isAnyCustomerWaiting = false;

        if (customerOnTableList.Count > 0)
        {
            for (int i = 0; i < customerOnTableList.Count; i++)
            {
                if (customerOnTableList[i].isWaiting)
                {
                    if (_waitingTime >= customerOnTableList[i].timeOfCustomer)
                    {
                        _waitingTime = customerOnTableList[i].timeOfCustomer;
                        _customerNumber = i;
                    }
                    _isAnyCustomerWaiting = true;
                }
            }
            if (_isAnyCustomerWaiting)
            {
                return _customerNumber;
            }
            else
            {
                return 10;
            }
        }
        return 10;
    }

    public void activeHappyCustomerPowerUp()
    {
        for (int i = 0; i < customer.Length; i++)
        {
            customer[i].isAutoOn = true;
        }
    }

    /// <summary>
    /// waitingCustomerNumber is an index into customerOnTableList, as returned by
    /// isAnyCustomerWaiting.
    /// </summary>
    public void giveCupCakeToCustomer(GameObject cupCake , int waitingCustomerNumber)
    {
        customerOnTableList[waitingCustomerNumber].giveCupCakeToCustomer(cupCake);
    }

    public void giveCandyToCustomer(GameObject candy , int angryCustomerNumber)
    {
        customerOnTableList[angryCustomerNumber].giveCandyToCustomer(candy);
    }

    /// <summary>
    /// In the bonus level the counter is raised before use, so the first angry customer greys icon
    /// child 0 and the third resets the count and ends the bonus level.
    /// </summary>
    public void customerIsAngry(int sideTargetNumber)
    {
        gameManager.setSideTargetStatus(sideTargetNumber);
        if(PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            angryCustomerCounter++;
            gameManager.angryCustomerUI.transform.GetChild(angryCustomerCounter - 1).GetComponent<UnityEngine.UI.Image>().sprite = gameManager.iconAngryCustomer_off;
            if (angryCustomerCounter == 3)
            {
                angryCustomerCounter = 0;
                gameManager.bunusLevelOver();

            }
        }


    }

    public void getAndSetTargetesThing(int rewardOfItems , int dishesServed , bool isAngery)
    {
        if(gameManager != null)
        {
            gameManager.getAndSetTargetesThing(rewardOfItems, dishesServed, isAngery);
        }
    }

    public void removeCustomerFromList(Customer customer)
    {
        customerOnTableList.Remove(customer);
    }

    public void customerStayPositionIsFree()
    {
    }

    /// <summary>
    /// Waits 3 s, then checks whether any stay position is still occupied.
    /// </summary>
    IEnumerator checkIfAllPositionsAreFree()
    {
        bool isAnyPositionOccupied = false;
        yield return new WaitForSeconds(3f);

        for (int i = 0; i < customerStayPosition.Length; i++)
        {
            if (customerStayPosition[i].isOccupied)
            {
                isAnyPositionOccupied = true;
            }
        }
        if (!isAnyPositionOccupied && gameManager != null && !gameManager.isGameCompleted)
        {
        }
    }

    /// <summary>
    /// Resets every pooled customer and empties the seated list, so any index returned earlier no
    /// longer points to a seated customer.
    /// </summary>
    public void resetCustomer()
    {
        for (int i = 0; i < customer.Length; i++)
        {
            customer[i].resetCustomer();
        }
        customerOnTableList.Clear();
    }

    public void sendIDForTutorial(string id)
    {
        gameManager.sendIDForTutorial(id);
    }

    public void autoServePowerUpisActive()
    {
        for (int i = 0; i < customer.Length; i++)
        {
            customer[i].autoServePowerUpisActive();
        }
    }
    public void serveReadyItems()
    {
        gameManager.serveReadyItems();
    }
}
