/*
 * Holds two kinds of state that other scripts reach through the static instance. The level fields
 * are plain members. initializeData fills them from one row of LevelsData.levels and the chosen
 * sub-level, and the gameplay scene reads them afterwards. Every other value lives only in
 * PlayerPrefs: each property reads its key, with a default, on every get, and nothing is cached
 * here. Wallet and boost setters add to the stored number and the SUBTRACT methods write the
 * difference. Trophies, candies, prices and timers are overwritten.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's wallet and the numbers of the items, kept in PlayerPrefs, and the level chosen on the map
/// (filled by initializeData, read by the gameplay scene).
/// </summary>
public class ItemsEconomy : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake, so it stays null until that object has woken.
    /// </summary>
    public static ItemsEconomy instance;

    /// <summary>
    /// These fields are not saved. They hold only the last level passed to initializeData and are
    /// gone when the app quits.
    /// </summary>
    [Header("Level")]
    public int levelNumber;
    public int subLevelNumber;
    public int gpNumber;
    public int targetTime;
    public int targetDishes;
    public int targetThumbsUp;
    public int targetCoins;
    public int targetKeys;
    public int keyNumber;
    public int targetCustomerTime;
    /// <summary>
    /// Column 1 plus the 0-based sub-level, so each sub-level adds one customer.
    /// </summary>
    public int totalCustomerOfLevel;
    public int sideTarget;
    /// <summary>
    /// Starts empty, so a read before the first initializeData finds no items rather than null.
    /// </summary>
    public int[] unlockItemNumbers = new int[0];
    /// <summary>
    /// initializeData replaces this whole list; it never appends to it.
    /// </summary>
    public List<List<string>> levelDataList = new List<List<string>>();

    /// <summary>
    /// These are serialized fields, so a value set on the component in the scene takes the place of
    /// these initializers.
    /// </summary>
    [Header("Side Targets")]
    public int burnStatusNumber = 1;
    public int binStatusNumber = 2;
    public int customerAngryStatusNumber = 3;

    /// <summary>
    /// The first instance survives scene loads. Any later copy destroys its own game object, so
    /// instance keeps pointing to the first.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // levelNumber 1.., subLevelNumbers 1..3 (the map's count); subLevelNumber is kept 0-based.
    public void initializeData(int levelNumber, int subLevelNumbers)
    {
        // levelNumber is 1-based, so level 1 reads row 0. A value of 0, or one past the table's
        // rows, throws IndexOutOfRangeException.
        int row = levelNumber - 1;
        int[,] levels = LevelsData.levels;
        this.levelNumber = levelNumber;
        // This must come before the lines below, which all use the 0-based value.
        subLevelNumber = subLevelNumbers - 1;
        // Columns 0, 3, 6, 7 and 8 are copied as they stand, the same for every sub-level.
        gpNumber = levels[row, 0];
        // Example: a base of 10 at sub-level 3 (subLevelNumber 2) gives 12 customers.
        totalCustomerOfLevel = levels[row, 1] + subLevelNumber;
        targetCustomerTime = levels[row, 3];
        // The column 5 base grows by a fifth per sub-level, using integer division after the
        // multiply. Base 40 at sub-level 3 gives 40 + 80 / 5 = 56. Base 7 at sub-level 2 gives 7 +
        // 7 / 5 = 8. Sub-level 1 keeps the base.
        int target = levels[row, 5] + levels[row, 5] * subLevelNumber / 5;
        // Column 4 picks a single target kind: 0 for coins, 1 for dishes, 2 for thumbs up. The
        // other two stay 0, and any other code leaves all three at 0.
        targetCoins = levels[row, 4] == 0 ? target : 0;
        targetDishes = levels[row, 4] == 1 ? target : 0;
        targetThumbsUp = levels[row, 4] == 2 ? target : 0;
        targetTime = levels[row, 6];
        sideTarget = levels[row, 7];
        targetKeys = levels[row, 8];
        // The 0-based index of the key; a level with no keys gets -1.
        keyNumber = targetKeys - 1;
        unlockItemNumbers = LevelsData.unlockItemNumbers(levelNumber);
        // Called last, because it takes the customer count computed above.
        levelDataList = LevelsData.orders(levelNumber, subLevelNumber, totalCustomerOfLevel);
    }

    // Setters add what they are given (callers write "= amount earned"); candies are set as they are.
    public int SET_GET_TOTAL_COINS_OF_GAME { get { return PlayerPrefs.GetInt(GameConstants.totalCoins, 0); } set { PlayerPrefs.SetInt(GameConstants.totalCoins, SET_GET_TOTAL_COINS_OF_GAME + value); } }
    /// <summary>
    /// Example: with 20 gems stored, writing 5 stores 25 and writing -5 stores 15.
    /// </summary>
    public int SET_GET_TOTAL_GEMS_OF_GAME { get { return PlayerPrefs.GetInt(GameConstants.totalGems, 0); } set { PlayerPrefs.SetInt(GameConstants.totalGems, SET_GET_TOTAL_GEMS_OF_GAME + value); } }
    /// <summary>
    /// Energy follows the same rule: callers write the amount gained, not the new total.
    /// </summary>
    public int SET_GET_TOTAL_ENERGY_OF_GAME { get { return PlayerPrefs.GetInt(GameConstants.totalEnergy, 0); } set { PlayerPrefs.SetInt(GameConstants.totalEnergy, SET_GET_TOTAL_ENERGY_OF_GAME + value); } }
    public int SET_GET_TOTAL_CANDIES_OF_GAME { get { return PlayerPrefs.GetInt(GameConstants.totalCandies, 0); } set { PlayerPrefs.SetInt(GameConstants.totalCandies, value); } }
    /// <summary>
    /// BoostsManager.addOneBoost writes 1 to this counter and the next three, adding one boost to
    /// the matching one.
    /// </summary>
    public int SET_GET_TOTAL_BOOST_NO_BURN { get { return PlayerPrefs.GetInt(GameConstants.numberOfNoBurnBoosts, 0); } set { PlayerPrefs.SetInt(GameConstants.numberOfNoBurnBoosts, SET_GET_TOTAL_BOOST_NO_BURN + value); } }
    public int SET_GET_TOTAL_BOOST_INSTANT_COOK { get { return PlayerPrefs.GetInt(GameConstants.numberOfInstantCookBoosts, 0); } set { PlayerPrefs.SetInt(GameConstants.numberOfInstantCookBoosts, SET_GET_TOTAL_BOOST_INSTANT_COOK + value); } }
    public int SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY { get { return PlayerPrefs.GetInt(GameConstants.numberOfCustomerBoosts, 0); } set { PlayerPrefs.SetInt(GameConstants.numberOfCustomerBoosts, SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY + value); } }
    public int SET_GET_TOTAL_BOOST_DOUBLE_COINS { get { return PlayerPrefs.GetInt(GameConstants.numberOfDoubleCoinsBoosts, 0); } set { PlayerPrefs.SetInt(GameConstants.numberOfDoubleCoinsBoosts, SET_GET_TOTAL_BOOST_DOUBLE_COINS + value); } }
    /// <summary>
    /// No branch of BoostsManager.addOneBoost writes this counter.
    /// </summary>
    public int SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER { get { return PlayerPrefs.GetInt(GameConstants.numberOfAutoServeCustomerBoosts, 0); } set { PlayerPrefs.SetInt(GameConstants.numberOfAutoServeCustomerBoosts, SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER + value); } }

    /// <summary>
    /// Each subtraction reads the current value and stores the difference with no lower bound, so
    /// taking 30 from 20 stores -10. BoostsManager subtracts gems only after checking that the
    /// price is covered.
    /// </summary>
    public void SUBTRACT_TOTAL_COINS_OF_GAME(int coins) { PlayerPrefs.SetInt(GameConstants.totalCoins, SET_GET_TOTAL_COINS_OF_GAME - coins); }
    public void SUBTRACT_TOTAL_GEMS_OF_GAME(int gems) { PlayerPrefs.SetInt(GameConstants.totalGems, SET_GET_TOTAL_GEMS_OF_GAME - gems); }
    public void SUBTRACT_TOTAL_ENERGY_OF_GAME(int energy) { PlayerPrefs.SetInt(GameConstants.totalEnergy, SET_GET_TOTAL_ENERGY_OF_GAME - energy); }
    /// <summary>
    /// Candies are overwritten by their setter but subtract the same way: with 10 stored,
    /// subtracting 4 stores 6.
    /// </summary>
    public void SUBTRACT_TOTAL_CANDIES_OF_GAME(int candies) { PlayerPrefs.SetInt(GameConstants.totalCandies, SET_GET_TOTAL_CANDIES_OF_GAME - candies); }
    public void SUBTRACT_TOTAL_BOOST_NO_BURN(int boosts) { PlayerPrefs.SetInt(GameConstants.numberOfNoBurnBoosts, SET_GET_TOTAL_BOOST_NO_BURN - boosts); }
    public void SUBTRACT_TOTAL_BOOST_INSTANT_COOK(int boosts) { PlayerPrefs.SetInt(GameConstants.numberOfInstantCookBoosts, SET_GET_TOTAL_BOOST_INSTANT_COOK - boosts); }
    public void SUBTRACT_TOTAL_BOOST_NO_CUSTOMER_ANGRY(int boosts) { PlayerPrefs.SetInt(GameConstants.numberOfCustomerBoosts, SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY - boosts); }
    public void SUBTRACT_TOTAL_BOOST_DOUBLE_COINS(int boosts) { PlayerPrefs.SetInt(GameConstants.numberOfDoubleCoinsBoosts, SET_GET_TOTAL_BOOST_DOUBLE_COINS - boosts); }
    public void SUBTRACT_TOTAL_BOOST_AUTO_SERVE_CUSTOMER(int boosts) { PlayerPrefs.SetInt(GameConstants.numberOfAutoServeCustomerBoosts, SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER - boosts); }

    /// <summary>
    /// Overwritten like candies, not added to.
    /// </summary>
    public int TROPHIES_OWN { get { return PlayerPrefs.GetInt(GameConstants.trophiesOwn, 0); } set { PlayerPrefs.SetInt(GameConstants.trophiesOwn, value); } }
    /// <summary>
    /// No setter: this class only reads the key count.
    /// </summary>
    public int GET_KEYS { get { return PlayerPrefs.GetInt(GameConstants.keyValue, 0); } }

    // The reward of a video after a level: 2 (double the level's coins) when that beats a flat 50 coins.
    public int coinsForWatchVideo(int coins)
    {
        // Traced: coins 30 gives 60 > 50, so 2. Coins 25 gives exactly 50, which is not greater,
        // so 50. Coins 0 also gives 50.
        return 2 * coins > 50 ? 2 : 50;
    }

    // Coins a served item pays and seconds a machine takes; upgrades raise and lower them.
    public int PRICE_OF_PATTY { get { return PlayerPrefs.GetInt(GameConstants.priceOfPatty, 8); } set { PlayerPrefs.SetInt(GameConstants.priceOfPatty, value); } }
    /// <summary>
    /// The second argument is the price until the first write, and setters replace it, so an
    /// upgrade must store the new total. Defaults: 8 for patty, fish, shashlik, Chinese rice, dosa
    /// and jalaibi. 5 for fries, poori and pratha. 4 for bun, hot dog, bhaji and kabab. 6 for cake,
    /// both drinks, pie, lassi, gol gappy, sugar cane juice and nan. 3 for the sauces, salads,
    /// kitchup, kheer and gulab jaman.
    /// </summary>
    public int PRICE_OF_PATTY_BUN { get { return PlayerPrefs.GetInt(GameConstants.priceOfPattyBun, 4); } set { PlayerPrefs.SetInt(GameConstants.priceOfPattyBun, value); } }
    public int PRICE_OF_HOT_DOG { get { return PlayerPrefs.GetInt(GameConstants.priceOfHotDog, 4); } set { PlayerPrefs.SetInt(GameConstants.priceOfHotDog, value); } }
    public int PRICE_OF_FISH { get { return PlayerPrefs.GetInt(GameConstants.priceOfFish, 8); } set { PlayerPrefs.SetInt(GameConstants.priceOfFish, value); } }
    public int PRICE_OF_VEGITABLE_TOMATO_SALAD { get { return PlayerPrefs.GetInt(GameConstants.priceOfVegitable_Tomato_Salad, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfVegitable_Tomato_Salad, value); } }
    public int PRICE_OF_VEGITABLE_LETTUCE_SALAD { get { return PlayerPrefs.GetInt(GameConstants.priceOfVegitable_Lettuce_Salad, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfVegitable_Lettuce_Salad, value); } }
    public int PRICE_OF_KITCHUP { get { return PlayerPrefs.GetInt(GameConstants.priceOfKitchup, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfKitchup, value); } }
    public int PRICE_OF_SAUCE { get { return PlayerPrefs.GetInt(GameConstants.priceOfSauce, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfSauce, value); } }
    public int PRICE_OF_CAKE { get { return PlayerPrefs.GetInt(GameConstants.priceOfCake, 6); } set { PlayerPrefs.SetInt(GameConstants.priceOfCake, value); } }
    public int PRICE_OF_COLD_DRINK { get { return PlayerPrefs.GetInt(GameConstants.priceOfColdDrink, 6); } set { PlayerPrefs.SetInt(GameConstants.priceOfColdDrink, value); } }
    public int PRICE_OF_FRIES { get { return PlayerPrefs.GetInt(GameConstants.priceOfFries, 5); } set { PlayerPrefs.SetInt(GameConstants.priceOfFries, value); } }
    public int PRICE_OF_SHASHLIK { get { return PlayerPrefs.GetInt(GameConstants.priceOfShashlik, 8); } set { PlayerPrefs.SetInt(GameConstants.priceOfShashlik, value); } }
    public int PRICE_OF_ONION_MIX_SALAD { get { return PlayerPrefs.GetInt(GameConstants.priceOfOnion_Mix_Salad, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfOnion_Mix_Salad, value); } }
    public int PRICE_OF_BBQ_SAUCE { get { return PlayerPrefs.GetInt(GameConstants.priceOfBBQ_Sauce, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfBBQ_Sauce, value); } }
    public int PRICE_OF_CHINIES_RICE { get { return PlayerPrefs.GetInt(GameConstants.priceOfChiniesRice, 8); } set { PlayerPrefs.SetInt(GameConstants.priceOfChiniesRice, value); } }
    public int PRICE_OF_CHINIES_RICE_SAUCE { get { return PlayerPrefs.GetInt(GameConstants.priceOfChinies_Rice_Sauce, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfChinies_Rice_Sauce, value); } }
    public int PRICE_OF_CHINIES_RICE_SALAD { get { return PlayerPrefs.GetInt(GameConstants.priceOfChinies_Rice_Salad, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfChinies_Rice_Salad, value); } }
    public int PRICE_OF_PIE { get { return PlayerPrefs.GetInt(GameConstants.priceOfPie, 6); } set { PlayerPrefs.SetInt(GameConstants.priceOfPie, value); } }
    public int PRICE_OF_SODA_COLD_DRINK { get { return PlayerPrefs.GetInt(GameConstants.priceOfSodaColdDrink, 6); } set { PlayerPrefs.SetInt(GameConstants.priceOfSodaColdDrink, value); } }
    public int PRICE_OF_DOSA { get { return PlayerPrefs.GetInt(GameConstants.priceOfDosa, 8); } set { PlayerPrefs.SetInt(GameConstants.priceOfDosa, value); } }
    public int PRICE_OF_DOSA_SALAD { get { return PlayerPrefs.GetInt(GameConstants.priceOfDosaSalad, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfDosaSalad, value); } }
    public int PRICE_OF_DOSA_SAUCE { get { return PlayerPrefs.GetInt(GameConstants.priceOfDosaSauce, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfDosaSauce, value); } }
    public int PRICE_OF_POORI { get { return PlayerPrefs.GetInt(GameConstants.priceOfPoori, 5); } set { PlayerPrefs.SetInt(GameConstants.priceOfPoori, value); } }
    public int PRICE_OF_BHAJI { get { return PlayerPrefs.GetInt(GameConstants.priceOfBhaji, 4); } set { PlayerPrefs.SetInt(GameConstants.priceOfBhaji, value); } }
    public int PRICE_OF_POORI_SALAD { get { return PlayerPrefs.GetInt(GameConstants.priceOfPooriSalad, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfPooriSalad, value); } }
    public int PRICE_OF_POORI_SAUCE { get { return PlayerPrefs.GetInt(GameConstants.priceOfPooriSauce, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfPooriSauce, value); } }
    public int PRICE_OF_LASSI_GLASS { get { return PlayerPrefs.GetInt(GameConstants.priceOfLassiGlass, 6); } set { PlayerPrefs.SetInt(GameConstants.priceOfLassiGlass, value); } }
    public int PRICE_OF_GOL_GAPPY { get { return PlayerPrefs.GetInt(GameConstants.priceOfGolGappy, 6); } set { PlayerPrefs.SetInt(GameConstants.priceOfGolGappy, value); } }
    public int PRICE_OF_JALAIBI { get { return PlayerPrefs.GetInt(GameConstants.priceOfJalaibi, 8); } set { PlayerPrefs.SetInt(GameConstants.priceOfJalaibi, value); } }
    public int PRICE_OF_KHEER { get { return PlayerPrefs.GetInt(GameConstants.priceOfKheer, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfKheer, value); } }
    public int PRICE_OF_GULAB_JAMAN { get { return PlayerPrefs.GetInt(GameConstants.priceOfGulabJaman, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfGulabJaman, value); } }
    public int PRICE_OF_PRATHA { get { return PlayerPrefs.GetInt(GameConstants.priceOfPratha, 5); } set { PlayerPrefs.SetInt(GameConstants.priceOfPratha, value); } }
    public int PRICE_OF_KABAB { get { return PlayerPrefs.GetInt(GameConstants.priceOfKabab, 4); } set { PlayerPrefs.SetInt(GameConstants.priceOfKabab, value); } }
    public int PRICE_OF_PRATHA_SAUCE { get { return PlayerPrefs.GetInt(GameConstants.priceOfPrathaSauce, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfPrathaSauce, value); } }
    public int PRICE_OF_PRATHA_SALAD { get { return PlayerPrefs.GetInt(GameConstants.priceOfPrathaSalad, 3); } set { PlayerPrefs.SetInt(GameConstants.priceOfPrathaSalad, value); } }
    public int PRICE_OF_JUICE_SUGER_CANE { get { return PlayerPrefs.GetInt(GameConstants.priceOfJuiceSugerCane, 6); } set { PlayerPrefs.SetInt(GameConstants.priceOfJuiceSugerCane, value); } }
    public int PRICE_OF_NAN { get { return PlayerPrefs.GetInt(GameConstants.priceOfNan, 6); } set { PlayerPrefs.SetInt(GameConstants.priceOfNan, value); } }

    /// <summary>
    /// Each of the ten stoves has a cooking timer and a burning timer, in seconds, that default to
    /// 4 and 6. Setters overwrite them, like the prices.
    /// </summary>
    public int TIMER_OF_COOKING_PATTY_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfCookingPattyStove, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfCookingPattyStove, value); } }
    public int TIMER_OF_BURNING_PATTY_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfBurningPattyStove, 6); } set { PlayerPrefs.SetInt(GameConstants.timerOfBurningPattyStove, value); } }
    public int TIMER_OF_COOKING_FISH_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfCookingFishStove, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfCookingFishStove, value); } }
    public int TIMER_OF_BURNING_FISH_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfBurningFishStove, 6); } set { PlayerPrefs.SetInt(GameConstants.timerOfBurningFishStove, value); } }
    public int TIMER_OF_COOKING_SHASHLIK_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfCookingShashlikStove, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfCookingShashlikStove, value); } }
    public int TIMER_OF_BURNING_SHASHLIK_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfBurningShashlikStove, 6); } set { PlayerPrefs.SetInt(GameConstants.timerOfBurningShashlikStove, value); } }
    public int TIMER_OF_COOKING_CHINIES_RICE_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfCookingChiniesRiceStove, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfCookingChiniesRiceStove, value); } }
    public int TIMER_OF_BURNING_CHINIES_RICE_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfBurningChiniesRiceStove, 6); } set { PlayerPrefs.SetInt(GameConstants.timerOfBurningChiniesRiceStove, value); } }
    public int TIMER_OF_COOKING_DOSA_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfCookingDosaStove, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfCookingDosaStove, value); } }
    public int TIMER_OF_BURNING_DOSA_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfBurningDosaStove, 6); } set { PlayerPrefs.SetInt(GameConstants.timerOfBurningDosaStove, value); } }
    public int TIMER_OF_COOKING_POORI_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfCookingPooriStove, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfCookingPooriStove, value); } }
    public int TIMER_OF_BURNING_POORI_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfBurningPooriStove, 6); } set { PlayerPrefs.SetInt(GameConstants.timerOfBurningPooriStove, value); } }
    public int TIMER_OF_COOKING_BHAJI_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfCookingBhajiStove, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfCookingBhajiStove, value); } }
    public int TIMER_OF_BURNING_BHAJI_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfBurningBhajiStove, 6); } set { PlayerPrefs.SetInt(GameConstants.timerOfBurningBhajiStove, value); } }
    public int TIMER_OF_COOKING_JALAIBI_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfCookingJalaibiStove, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfCookingJalaibiStove, value); } }
    public int TIMER_OF_BURNING_JALAIBI_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfBurningJalaibiStove, 6); } set { PlayerPrefs.SetInt(GameConstants.timerOfBurningJalaibiStove, value); } }
    public int TIMER_OF_COOKING_PRATHA_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfCookingPrathaStove, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfCookingPrathaStove, value); } }
    public int TIMER_OF_BURNING_PRATHA_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfBurningPrathaStove, 6); } set { PlayerPrefs.SetInt(GameConstants.timerOfBurningPrathaStove, value); } }
    public int TIMER_OF_COOKING_KABAB_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfCookingKababStove, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfCookingKababStove, value); } }
    public int TIMER_OF_BURNING_KABAB_STOVE { get { return PlayerPrefs.GetInt(GameConstants.timerOfBurningKababStove, 6); } set { PlayerPrefs.SetInt(GameConstants.timerOfBurningKababStove, value); } }
    /// <summary>
    /// The single machine timers default to 4, except ice cream (7) and sheera (3).
    /// </summary>
    public int TIMER_OF_JUICER { get { return PlayerPrefs.GetInt(GameConstants.timerOfJuicer, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfJuicer, value); } }
    public int TIMER_OF_SODA_MACHINE { get { return PlayerPrefs.GetInt(GameConstants.timerOfSodaMachine, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfSodaMachine, value); } }
    public int TIMER_OF_ICE_CREAM { get { return PlayerPrefs.GetInt(GameConstants.timerOfIceCream, 7); } set { PlayerPrefs.SetInt(GameConstants.timerOfIceCream, value); } }
    public int TIMER_OF_FRYER { get { return PlayerPrefs.GetInt(GameConstants.timerOfFryer, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfFryer, value); } }
    public int TIMER_OF_CAKE_MAKING { get { return PlayerPrefs.GetInt(GameConstants.timerOfCakeMaking, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfCakeMaking, value); } }
    public int TIMER_OF_PIE_MAKING { get { return PlayerPrefs.GetInt(GameConstants.timerOfPieMaking, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfPieMaking, value); } }
    public int TIMER_OF_GOL_GAPPY_MAKING { get { return PlayerPrefs.GetInt(GameConstants.timerOfGolGappyMaking, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfGolGappyMaking, value); } }
    public int TIMER_OF_CHATTI_LASSI { get { return PlayerPrefs.GetInt(GameConstants.timerOfChattiLasi, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfChattiLasi, value); } }
    public int TIMER_OF_TANDOOR { get { return PlayerPrefs.GetInt(GameConstants.timerOfTandoor, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfTandoor, value); } }
    public int TIMER_OF_SHEERA { get { return PlayerPrefs.GetInt(GameConstants.timerOfSheera, 3); } set { PlayerPrefs.SetInt(GameConstants.timerOfSheera, value); } }
    public int TIMER_OF_JUICE_SUGER_CANE_MACHINE { get { return PlayerPrefs.GetInt(GameConstants.timerOfSugerCaneMachine, 4); } set { PlayerPrefs.SetInt(GameConstants.timerOfSugerCaneMachine, value); } }
}
