/*
 * Gathers the game's string identifiers in one class, grouped by topic: boosts, currencies,
 * timers, tutorials, prices, unlocks and upgrades, in-app product identifiers and the analytics
 * identifiers that pair with them. It also holds two message arrays, one array of four numbers and
 * five integer codes for customer animation. The class has no methods and no instance state, and
 * every member is static, either directly or through const. Callers compile against the field
 * names, but any lookup uses the string values, so a field can be renamed freely while editing a
 * value changes what it matches. Fields that are static without readonly or const can be
 * reassigned at runtime by any code, and every later reader sees the new value.
 */
using UnityEngine;

/// <summary>
/// Declared as an ordinary class rather than a static class, so instances can be created, but they
/// carry nothing; all data lives on the type itself.
/// </summary>
public class GameConstants
{
    /// <summary>
    /// Static but not readonly, like many fields below: assigning a new string here at runtime
    /// changes what every later reader gets, whereas readonly fields are fixed once the type is
    /// initialized.
    /// </summary>
    public static string checkForWatchVideo = "CheckForRewardedVideo";
    /// <summary>
    /// The value repeats the field name exactly, as does itemBurn_tutorial; many fields further
    /// down do not, so check the value rather than the name before matching a key by hand.
    /// </summary>
    public static string itemTrash_tutorial = "itemTrash_tutorial";
    public static string itemBurn_tutorial = "itemBurn_tutorial";
    /// <summary>
    /// The only const in the class: the compiler substitutes the literal at each use, so it can
    /// appear in switch case labels and attribute arguments, which the static readonly fields
    /// cannot.
    /// </summary>
    public const string sideTargetTutorial = "UseForSidetutprial";
    /// <summary>
    /// Four entries, with index 0 holding an empty string, so only indexes 1 to 3 yield a message;
    /// an index of 4 or more, or a negative one, throws IndexOutOfRangeException. readonly fixes
    /// only the array reference, so code can still overwrite single entries.
    /// </summary>
    public static readonly string[] sideTargetText = {
        System.String.Empty,
        "No Item should BURN!",
        "Don't DISPOSE any item!",
        "No Customer should get ANGRY!"
    };

	/// <summary>
	/// Fifty-eight entries, indexes 0 to 57. Many texts repeat, such as "Tap on plate" and "Tap on
	/// cooked item", so the index, not the text, tells steps apart. Inserting or removing an entry
	/// shifts every later index by one.
	/// </summary>
	public static readonly string [] tutorialText = {"Tap on steak.", "Tap on cooked steak", "Tap on plate", "Tap on fish", "Tap on fried fish", "Tap on plate", "Tap on cake", "Tap on glass", "Tap on mix salad", "Tap on sauce", 
		"Tap on ketchup", "Tap on salad", "Tap on shashlik.", "Tap on cooked shahslik", "Tap on plate", "Tap on rice", "Tap on fried rice", "Tap on plate", "Tap on pie", "Tap on glass", 
		"Tap on mix salad", "Tap on mix salad", "Tap on BBQ Sauce", "Tap on Manchurian sauce", "Tap on cake", "Tap on oven", "Tap to Cook.", "Tap on cooked item", "Tap on plate", "Tap to Cook",
		"Tap on cooked item","Tap to Cook", "Tap on cooked item", "Tap on Plate", "Tap on Glass", "Tap on side order", "Tap on Plate", "Tap on Salad", "Tap on Onion", "Tap on Plate",
		"Tap on Sauce", "Tap on Sauce","Tap to Cook.", "Tap on cooked item", "Tap on sugar syrup", "Tap on plate", "Tap to Cook", "Tap on cooked item","Tap to Cook", "Tap on cooked item",
		"Tap on Plate", "Tap on Glass", "Tap on side order", "Tap on Plate", "Tap on Ice Cream", "Tap on Raita", "Tap on Brownie", "Tap on Salad" };


	/// <summary>
	/// Six counter values, all distinct and all starting TotalNumberOF.
	/// numberOfAutoServeCustomerBoosts and numberOfAutoServeBoosts differ only by the word Customer
	/// in both name and value, so the two are easy to swap.
	/// </summary>
	public static string numberOfInstantCookBoosts = "TotalNumberOFInstantBoosts";
	public static string numberOfCustomerBoosts = "TotalNumberOFCustomersBoosts";
	public static string numberOfDoubleCoinsBoosts = "TotalNumberOFDoubleCoinsBoosts";
	public static string numberOfAutoServeCustomerBoosts = "TotalNumberOFAutoServeCustomerBoosts";
	public static string numberOfNoBurnBoosts = "TotalNumberOFNoBurnBoosts";
	public static string numberOfAutoServeBoosts = "TotalNumberOFAutoServeBoosts";

	/// <summary>
	/// The value for noBurnBoostFirstUse adds the word Stove, which its field name lacks; the other
	/// three first-use values match their names.
	/// </summary>
	public static string noBurnBoostFirstUse = "noBurnStoveBoostFirstUse";
	public static string instantCookBoostFirstUse = "instantCookBoostFirstUse";
	public static string noAngryCustomerBoostFirstUse = "noAngryCustomerBoostFirstUse";
	public static string doubleCoinsBoostFirstUse = "doubleCoinsBoostFirstUse";


	/// <summary>
	/// Field names spell Bunus while the values differ: bunusLevelCheck holds BonusLevel and
	/// BunusPlayObjective holds ObjectivePlayButton. Callers get the values, whatever the names
	/// suggest.
	/// </summary>
	public static string bunusLevelCheck = "BonusLevel";
	public static string gemsForBunusLevelPlay = "GemsForBunusLevelPlay";
	public static string energyForBunusLevelPlay = "EnergyForBunusLevelPlay";
	public static string BunusPlayObjective = "ObjectivePlayButton";

	public static string oldAppVersion = "OldVersionOfApp";

	public static string isCoinsGiven = "IsCoinsGiven";

	public static string gameMode = "GameMode";

	/// <summary>
	/// The values capitalize words the field names do not, such as BurnSoundStatus. String equality
	/// in C# is case-sensitive by default, so the exact casing of the value is what matters.
	/// </summary>
	public static string soundStatus = "SoundStatus";
	public static string BurnsoundStatus = "BurnSoundStatus";
	public static string TrashsoundStatus = "TrashSoundStatus";
	public static string musicStatus = "MusicStatus";

	public static string totalCoins = "TotalCoins";
	public static string SpentTotalCoins = "SpentTotalCoins";
	/// <summary>
	/// The gem, energy and candy values share the suffix OfTheGame, while the coin values do not.
	/// </summary>
	public static string totalGems = "TotalGemsOfTheGame";
	public static string totalEnergy = "TotalEnergyOfTheGame";
	public static string totalCandies = "TotalCandiesOfTheGame";

	public static string saveCurrentMinForEnergy = "SaveMinStatuForEnergy";
	/// <summary>
	/// Both this value and the candies one name seconds (SaveSecStatus), not what the field names
	/// say, and the candies value spells Candeis.
	/// </summary>
	public static string energyTimeToStore = "SaveSecStatusForEnergy";
	public static string candiesTimeToStore = "SaveSecStatusForCandeis";

	/// <summary>
	/// Most timing values from here down to isTimerRunningForCandies come in energy and candies
	/// pairs that differ only in that word. The daily spin keys have no such pair, and
	/// saveCurrentMinForEnergy above has no candies partner.
	/// </summary>
	public static string energyTimeInMiliSecondsToStore = "energyTimeInMiliSecondsToStore";
	public static string candiesTimeInMiliSecondsToStore = "candiesTimeInMiliSecondsToStore";

	public static string dailySpinInMiliSecondsToStore = "dailySpinInMiliSecondsToStore";
	public static string isDailySpinForFirstTime = "isDailySpinForFirstTime";
 

	/// <summary>
	/// Both values spell Dor where the field names have For; the value text is what any lookup
	/// uses.
	/// </summary>
	public static string energyTimeInMiliSecondsForDifference = "energyTimeInMiliSecondsDorDifference";
	public static string candiesTimeInMiliSecondsForDifference = "candiesTimeInMiliSecondsDorDifference";

	public static string isEnergyTimeInMiliSecondsStoreForDifference = "isEnergyTimeInMiliSecondsStoreForDifference";
	public static string isCandiesTimeInMiliSecondsStoreForDifference = "isCandiesTimeInMiliSecondsStoreForDifference";

	/// <summary>
	/// Both values read isCurrentTimeSave, not Saved as in the field names.
	/// </summary>
	public static string isCurrentTimeSavedForEnergy = "isCurrentTimeSaveForEnergy";
	public static string isCurrentTimeSavedForCandies = "isCurrentTimeSaveForCandies";

	public static string minSavedForEnergy = "MinSavedForEnergy";
	public static string minSavedForCandies = "MinSavedForCandies";

	public static string differenceMinSavedForEnergy = "differenceMinSavedForEnergy";
	public static string differenceMinSavedForCandies = "differenceMinSavedForCandies";

	/// <summary>
	/// These values start with a capital letter, while the secSaved and firstTimeGive values beside
	/// them start in lower case.
	/// </summary>
	public static string energyDownStatus = "EnergyDownStatus";
	public static string candiesDownStatus = "CandiesDownStatus";
	public static string secSavedForEnergy = "secSavedForEnergy";
	public static string secSavedForCandies = "secSavedForCandies";
	public static string firstTimeGiveAssets = "firstTimeGiveAssets";
	public static string firstTimeGiveCandies = "firstTimeGiveCandies";

	public static string isTimerRunningForEnergy = "isTimerRunningForEnergy";
	public static string isTimerRunningForCandies = "isTimerRunningForCandies";

	public static string resturenItemToturial = "ResturentItemTotrila";
	/// <summary>
	/// Four ascending entries, 1, 21, 41 and 81, with steps of 20, 20 and 40. Because the field is
	/// static without readonly, both the array reference and its elements can be changed at
	/// runtime.
	/// </summary>
	public static int[] levelNumberForTutorial = {1, 21, 41, 81};
	public static string gamePlayNumber = "GamePlayNumber";//To keep tract of how much gamePlay is play.
	//For rating mainly.
	public static string starsOfGamePlay = "StarsOfGamePlay";

	public static string currentLevelOfCategoryNumber = "CurrentLevelOfCategoryNumber";

	// PlayerPeference for locking upgrades
	public static string unlockCrediteCardMachine = "unlockedCrediteCardMachine";
	public static string unlockScanningMachine = "unlockedMobileScanningMachine";

	public static string tutorialLevel1Status = "TutorialLevel1Status";

	public static string isRobotDialogueShown = "isRobotDialogueShown";
	public static string isCandyDialogueShown = "isCandyDialogueShown";

	/// <summary>
	/// The words of the value run in a different order from the field name: rateUsStatusDialogue.
	/// </summary>
	public static string rateUsDialogueStatus = "rateUsStatusDialogue";

	/// <summary>
	/// The value ends with an underscore, which makes it read as a prefix: appending a name such as
	/// Oven would give UnlockItemWithName_Oven.
	/// </summary>
	public static string unlockItemsStatus = "UnlockItemWithName_"; 

	public static string hashCodeKey = "HashCode";

	public static string assetBundelStatus = "AssetBundelStatus";

	/// <summary>
	/// Another value ending in an underscore: appending 2 would give RunTutorialForSideTarget_2. It
	/// is separate from sideTargetTutorial, whose value has no underscore and spells tutprial.
	/// </summary>
	public static string runtutorialForSideTarget = "RunTutorialForSideTarget_";

	/// <summary>
	/// static readonly, so unlike the plain static fields above, these cannot be reassigned after
	/// type initialization.
	/// </summary>
	public static readonly string isRemoveAds = "isAdsRemoved";
	public static readonly string isunlockAll = "isunlockAll";

	// Key Codes For Toturial Player Preference
	public static readonly string pattyToturial = "isPattyTutorialPlayed";
	public static readonly string shashlikToturial = "isShashlikTutorialPlayed";
	public static readonly string fishToturial = "isFishTutorialPlayed";
	public static readonly string coldDrinkToturial = "isColdDrinkTutorialPlayed";
	public static readonly string sodaDrinkToturial = "isSodaDrinkTutorialPlayed";
	public static readonly string cakeToturial = "isCakeClickTutorialPlayed";
	public static readonly string cakePlateToturial = "isCakePlateTutorialPlayed";
	public static readonly string pieMakerToturial = "isPieMakerTutorialPlayed";
	public static readonly string pieToturial = "isPieTutorialPlayed";
	public static readonly string riceToturial = "isRiceTutorialPlayed";
	public static readonly string noodlesToturial = "isNoodlesTutorialPlayed";
	public static readonly string pattyStoveToturial = "isPattyStoveTutorialPlayed";
	public static readonly string shashlikStoveToturial = "isShashlikStoveTutorialPlayed";
	public static readonly string fishStoveToturial = "isFishStoveTutorialPlayed";
	public static readonly string ricePaneToturial = "isRicePaneTutorialPlayed";
	public static readonly string fishPlateToturial = "isFishPlateTutorialPlayed";
	public static readonly string ricePlateToturial = "isRicePlateTutorialPlayed";
	public static readonly string pattyPlateToturial = "isPattyPlateTutorialPlayed";
	public static readonly string shashlikPlateToturial = "isShashlikPlateTutorialPlayed";
	public static readonly string sausagesBunToturial = "isSausagesBunTutorialPlayed";
	public static readonly string pattyBunToturial = "isPattyBunTutorialPlayed";
	public static readonly string fishSauceToturial = "isFishSauceTutorialPlayed";
	public static readonly string ManchorianSauceToturial = "isManchorianSauceTutorialPlayed";
	public static readonly string pattySauceToturial = "isPattySauceTutorialPlayed";
	public static readonly string BBQSauceToturial = "isBBQSauceTutorialPlayed";
	public static readonly string pattyVegiToturial = "isPattyVegiTutorialPlayed";
	/// <summary>
	/// The value spells Saled where the field says Salad, and dosaSaladToturial's value does the
	/// same.
	/// </summary>
	public static readonly string shashlikSaladToturial = "isShashlikSaledTutorialPlayed";
	public static readonly string fishVegiToturial = "isFishVegiTutorialPlayed";
	public static readonly string riceSaladToturial = "isRiceSaladTutorialPlayed";

	public static readonly string friesClickedToturial = "isFriesClickedTutorialPlayed";
	public static readonly string glassClickedToturial = "isGlassClickedTutorialPlayed";
	public static readonly string upgradeClickedToturial = "isUpgradeClickedTutorialPlayed";
	public static readonly string riceClickedToturial = "isRiceClickedTutorialPlayed";
	public static readonly string noodlesClickedToturial = "isNoodlesClickedTutorialPlayed";

	public static readonly string dosaToturial = "isDosaTutorialPlayed";
	public static readonly string dosaStoveToturial = "isDosaStoveTutorialPlayed";
	public static readonly string dosaPlateToturial = "isDosaPlateTutorialPlayed";
	public static readonly string dosaSaladToturial = "isDosaSaledTutorialPlayed";
	public static readonly string dosaSauceToturial = "isDosaSauceTutorialPlayed";
	public static readonly string pooriToturial = "isPooriTutorialPlayed";
	public static readonly string pooriPaneToturial = "isPooriPaneTutorialPlayed";
	public static readonly string bhajiToturial = "isBhajiTutorialPlayed";
	public static readonly string bhajiPaneToturial = "isBhajiPaneTutorialPlayed";
	public static readonly string pooriPlateToturial = "isPooriPlateTutorialPlayed";
	public static readonly string pooriSauceToturial = "isPooriSauceTutorialPlayed";
	public static readonly string pooriSaladToturial = "isPooriSaladTutorialPlayed";
	public static readonly string pooriSaladPlateToturial = "isPooriSaladPlateTutorialPlayed";
	/// <summary>
	/// The value has a lower-case l after "is", unlike its neighbours; because comparison is
	/// case-sensitive, this casing has to be kept exactly.
	/// </summary>
	public static readonly string lassiGlassToturial = "islassiGlassTutorialPlayed";
	public static readonly string golGappyMakerClickedToturial = "isGolGappyMakerClickedTutorialPlayed";
	public static readonly string golGappyClickedToturial = "isGolGappyClickedTutorialPlayed";
	public static readonly string jalaibiToturial = "isJalaibiTutorialPlayed";
	public static readonly string jalaibiStoveToturial = "isJalaibiStoveTutorialPlayed";
	public static readonly string jalaibiPlateToturial = "isJalaibiPlateTutorialPlayed";
	public static readonly string kheerToturial = "isKheerTutorialPlayed";
	public static readonly string gulabJamanToturial = "isGulabJamanTutorialPlayed";
	public static readonly string prathaToturial = "isPrathaTutorialPlayed";
	public static readonly string prathaPaneToturial = "isPrathaPaneTutorialPlayed";
	public static readonly string kababToturial = "isKababTutorialPlayed";
	public static readonly string kababPaneToturial = "isKababPaneTutorialPlayed";
	public static readonly string prathaPlateToturial = "isPrathaPlateTutorialPlayed";
	public static readonly string prathaSauceToturial = "isPrathaSauceTutorialPlayed";
	public static readonly string prathaSaladToturial = "isPrathaSaladTutorialPlayed";
	public static readonly string sheeraPlateToturial = "isSheeraPlateTutorialPlayed";
	/// <summary>
	/// The value reads isugerCane, dropping the S of the field name's suger.
	/// </summary>
	public static readonly string sugerCaneGlassToturial = "isugerCaneTutorialPlayed";
	/// <summary>
	/// The value spells tanddor and, like nanClickedToturial's value, lacks the "is" prefix that
	/// most tutorial values carry.
	/// </summary>
	public static readonly string tandoorClickedToturial = "tanddorClickedTutorialPlayed";
	public static readonly string nanClickedToturial = "nanClickedTutorialPlayed";
	// Toturial Key Codes

	public static readonly string keyValue = "KeyValueOfResturent";
	public static readonly string subLevels = "SubLevelsOfResturent";

	public static string offerPackShowCounter = "OfferPackShowCounterCheck";
	/// <summary>
	/// The five sold values end in the literal characters _?. Their number words One to Five line
	/// up with offerPack1 to offerPack5 below only by name.
	/// </summary>
	public static string offerPack1Sell = "isOfferPackOneSell_?";
	public static string offerPack2Sell = "isOfferPackTwoSell_?";
	public static string offerPack3Sell = "isOfferPackThreeSell_?";
	public static string offerPack4Sell = "isOfferPackFourSell_?";
	public static string offerPack5Sell = "isOfferPackFiveSell_?";

	/// <summary>
	/// Product identifiers: each value is a dot-separated string whose last segment equals a
	/// gameAnalyticsId value below. For example, removeAds ends in removeads, which is the value of
	/// gameAnalyticsIdRemoveAds.
	/// </summary>
	public static string removeAds = "com.example.kitchengame.removeads";

	/// <summary>
	/// offerPack1 and offerPack2 end in coinpack1 and coinpack2, while offerPack3 to offerPack5 end
	/// in boostpack1 to boostpack3, so the pack number in the field name is not the number in the
	/// value.
	/// </summary>
	public static string offerPack1 = "com.example.kitchengame.coinpack1";
	public static string offerPack2 = "com.example.kitchengame.coinpack2";
	public static string offerPack3 = "com.example.kitchengame.boostpack1";
	public static string offerPack4 = "com.example.kitchengame.boostpack2";
	public static string offerPack5 = "com.example.kitchengame.boostpack3";
	public static string coinPackOf1000 = "com.example.kitchengame.coins1000";
	public static string coinPackOf3000 = "com.example.kitchengame.coins3000";
	public static string coinPackOf5000 = "com.example.kitchengame.coins5000";
	public static string gemsPackOf100 ="com.example.kitchengame.gems100";
	public static string gemsPackOf500 ="com.example.kitchengame.gems500";
	public static string gemsPackOf1000 ="com.example.kitchengame.gems1000";

	/// <summary>
	/// Each of these twelve values equals the last segment of the product identifier whose field
	/// name has the same suffix. gameAnalyticsIdofferPack4 is boostpack2, the tail of offerPack4,
	/// and gameAnalyticsIdgemsPackOf500 is gems500, the tail of gemsPackOf500. Editing one side of
	/// a pair without the other breaks that match.
	/// </summary>
	public static string gameAnalyticsIdRemoveAds = "removeads";
	public static string gameAnalyticsIdofferPack1 = "coinpack1";
	public static string gameAnalyticsIdofferPack2 = "coinpack2";
	public static string gameAnalyticsIdofferPack3 = "boostpack1";
	public static string gameAnalyticsIdofferPack4 = "boostpack2";
	public static string gameAnalyticsIdofferPack5 = "boostpack3";
	public static string gameAnalyticsIdcoinPackOf1000 = "coins1000";
	public static string gameAnalyticsIdcoinPackOf3000 = "coins3000";
	public static string gameAnalyticsIdcoinPackOf5000 = "coins5000";
	public static string gameAnalyticsIdgemsPackOf100 ="gems100";
	public static string gameAnalyticsIdgemsPackOf500 ="gems500";
	public static string gameAnalyticsIdgemsPackOf1000 ="gems1000";

	public static readonly string levelStar = "StarsOfLevel";
	/// <summary>
	/// These three values repeat their field names apart from an initial capital, while levelStar's
	/// value, StarsOfLevel, reverses its words.
	/// </summary>
	public static readonly string shouldLevelScreenActive = "ShouldLevelScreenActive";
	public static readonly string scrolValueConstant = "ScrolValueConstant";
	public static readonly string levelNumber = "LevelNumber";//Active Level Number
	public static readonly string levelNumberItemUnlock = "LevelNumberItemUnlock";
	public static readonly string levelNumberItemUnlockIndex = "LevelNumberItemUnlockIndex";
	public static readonly string selectedLevelTimeOfCustomer = "SelectedLevelTimeOfCustomer";//For Selected Card on Main Menu.
	public static readonly string selectedLevelTargetCustomers = "SelectedLevelTargetCustomers";//For Selected Card on Main Menu.
	public static readonly string selectedLevelTotalCustomers = "SelectedLevelTotalCustomers";//For Selected Card on Main Menu.

	/// <summary>
	/// These values differ from their names: categoryNumber holds NumberForGiveDataToGP and
	/// modeNumber holds EnvoinmentEffectNumber.
	/// </summary>
	public static readonly string categoryNumber = "NumberForGiveDataToGP";
	public static readonly string modeNumber = "EnvoinmentEffectNumber";
	public static readonly string adsCounter = "AdsCounter";
	public static readonly string dialogueCounter = "DialogueCounter";
	public static readonly string totalScore = "TotalScore";

	public static readonly string shouldTargetScreenOn = "shouldTargetScreenOn";

	public static readonly string customerServingCounter = "CustomerServingCounter";
	public static readonly string dishServingCounter = "DishServingCounter";
	/// <summary>
	/// The value begins DRink with two capitals, unlike the two counters above.
	/// </summary>
	public static readonly string drinkServingCounter = "DRinkServingCounter";

	public static readonly string unlockNewWorld = "UnlockNewWorld";

	/// <summary>
	/// Most values in this group start with "is"; autoServeCustomers does not, and
	/// isautoServeCustomersUnlocked is a separate key from it.
	/// </summary>
	public static readonly string autoOfCustomer = "isAutoOnOfCustomer";
	public static readonly string autoOfStoves = "isAutoOnOfStove";
	public static readonly string instantOfStoves = "isInstantCookingOn";
	public static readonly string doubleCoins = "isDoubleCoinsOn";
	public static readonly string autoServeCustomers = "autoServeCustomersOn";
	public static readonly string isautoServeCustomersUnlocked = "isAutoServeCustomersUnlocked";

	public static readonly string keyGot = "GotKeyOfLevel";

	/// <summary>
	/// The first price values carry no trailing underscore, so anything appended to them joins
	/// directly onto the last word, for example priceOfPatty plus 2 gives priceOfPatty2.
	/// </summary>
	public static readonly string priceOfPattyBun = "priceOfPattyBun";
	public static readonly string priceOfPatty = "priceOfPatty";
	public static readonly string priceOfShashlik = "priceOfShashlik";
	/// <summary>
	/// The field name says Lettuce but the value says LEmon.
	/// </summary>
	public static readonly string priceOfVegitable_Lettuce_Salad = "priceOfVegitable_LEmon_Salad";
	public static readonly string priceOfChinies_Rice_Salad = "priceOfChinies_Rice_Salad";
	public static readonly string priceOfVegitable_Tomato_Salad = "priceOfVegitable_Tomato_Salad"; 
	public static readonly string priceOfOnion_Mix_Salad = "priceOfOnion_Mix_Salad";
	/// <summary>
	/// This and the next three sauce values end in an underscore, unlike the plain price values
	/// around them; appending 2 here gives priceOfSauce_2.
	/// </summary>
	public static readonly string priceOfSauce = "priceOfSauce_";
	public static readonly string priceOfChinies_Rice_Sauce =  "priceOfChinies_Rice_Sauce_";
	public static readonly string priceOfKitchup = "priceOfKitchup_";
	public static readonly string priceOfBBQ_Sauce =  "priceOfBBQSauce_";
	public static readonly string priceOfPattyBunSauce = "priceOfPattyBunSauce";
	public static readonly string priceOfHotDog =  "priceOfHotDog";
	/// <summary>
	/// priceOfFish holds priceOfSausages.
	/// </summary>
	public static readonly string priceOfFish = "priceOfSausages";
	public static readonly string priceOfChiniesRice = "priceOfChiniesRice";
	public static readonly string priceOfIceCreamTopping = "priceOfIceCreamTopping";
	public static readonly string priceOfDonutTopping = "priceOfDonutTopping";
	public static readonly string priceOfCupCakeSyrup = "priceOfCupCakeSyrup";
	public static readonly string priceOfCupCake = "priceOfCupCake";
	public static readonly string priceOfDonut = "priceOfDonut";
	public static readonly string priceOfPudding = "priceOfPudding";
	public static readonly string priceOfPie = "priceOfPie";
	public static readonly string priceOfPastrie = "priceOfPastrie";
	public static readonly string priceOfDonutSyrup =  "priceOfDonutSyrup";
	public static readonly string priceOfHotDogSauce = "priceOfHotDogSauce";
	public static readonly string priceOfColdDrink = "priceOfColdDrink";
	public static readonly string priceOfSodaColdDrink = "priceOfSodaColdDrink";
	public static readonly string priceOfIceCream = "priceOfIceCream";
	public static readonly string priceOfShakeGlass = "priceOfShakeGlass";
	public static readonly string priceOfFries = "priceOfFries";
	public static readonly string priceOfCake = "priceOfCake";
	public static readonly string priceOfNoodles = "priceOfNoodles";
	/// <summary>
	/// The value is plural, priceOfRices.
	/// </summary>
	public static readonly string priceOfRice = "priceOfRices";

	public static readonly string timerOfCookingPattyStove = "timerOfCookingPattyStove";

	public static readonly string timerOfCookingShashlikStove = "timerOfCookingShashlikStove";
	public static readonly string timerOfCookingStove = "timerOfCookingStove";
	/// <summary>
	/// The values of Burn fields mostly say Burning, but this one keeps timerOfBurnStove while
	/// timerOfBurnOven holds timerOfBurningOven.
	/// </summary>
	public static readonly string timerOfBurnStove = "timerOfBurnStove";
	public static readonly string timerOfCookingOven = "timerOfCookingOven";
	public static readonly string timerOfBurnOven = "timerOfBurningOven";
	/// <summary>
	/// The value adds OfStove, which the field name lacks.
	/// </summary>
	public static readonly string instantCookingTime = "instantCookingTimeOfStove";

	public static readonly string timerOfCookingFishStove = "timerOfCookingFishStove";
	public static readonly string timerOfCookingChiniesRiceStove = "timerOfCookingChiniesRiceStove";
	public static readonly string timerOfBurningPattyStove = "timerOfBurningPattyStove";
	public static readonly string timerOfBurningFishStove = "timerOfBurningFishStove";

	public static readonly string timerOfBurningShashlikStove = "timerOfBurningShashlikStove";
	public static readonly string timerOfBurningChiniesRiceStove = "timerOfBurningChiniesRiceStove";

	public static readonly string timerOfJuicer = "timerOfJuicer";
	/// <summary>
	/// The value has a capital O in SOda, and that casing is part of the key.
	/// </summary>
	public static readonly string timerOfSodaMachine = "timerOfSOdaMachine";
	public static readonly string timerOfIceCream = "timerOfIceCream";
	public static readonly string timerOfFryer = "timerOfFryer";
	public static readonly string timerOfCakeMaking = "timerOfCakeMaking";
	 
	public static readonly string timerOfPieMaking = "timerOfPieMaking";
	public static readonly string timerOfGolGappyMaking = "timerOfGolGappyMaking";

	/// <summary>
	/// From here down, the timer and price values end in an underscore, apart from timerOfTandoor
	/// and timerOfSheera, which do not.
	/// </summary>
	public static readonly string priceOfGolGappy = "priceOfGolGappy_";
	public static readonly string priceOfLassiGlass = "priceOfLassiGlass_";

	public static readonly string timerOfChattiLasi = "timerOfChattiLasi_";
	public static readonly string timerOfCookingBhajiStove ="timerOfCookingBhajiStove_";
	public static readonly string timerOfBurningBhajiStove = "timerOfBurningBhajiStove_";
	public static readonly string priceOfBhaji = "priceOfBhaji_";
	public static readonly string priceOfPoori = "priceOfPoori_";
	public static readonly string timerOfCookingPooriStove ="timerOfCookingPooriStove_";
	public static readonly string timerOfBurningPooriStove = "timerOfBurningPooriStove_";
	public static readonly string timerOfCookingDosaStove ="timerOfCookingDosaStove_";
	public static readonly string timerOfBurningDosaStove = "timerOfBurningDosaStove_";
	public static readonly string priceOfDosa = "priceOfDosa_";
	public static readonly string priceOfDosaSalad = "priceOfDosaSalad_";
	public static readonly string priceOfDosaSauce = "priceOfDosaSauce_";
	public static readonly string priceOfPooriSauce = "priceOfPooriSauce_";
	public static readonly string priceOfPooriSalad = "priceOfPooriSalad_";

	public static readonly string timerOfCookingKababStove ="timerOfCookingKababStove_";
	public static readonly string timerOfBurningKababStove = "timerOfBurningKababStove_";
	public static readonly string priceOfKabab = "priceOfKabab_";

	public static readonly string priceOfKheer = "priceOfKheer_";
	public static readonly string priceOfGulabJaman = "priceOfGulabJaman_";

	public static readonly string timerOfCookingPrathaStove ="timerOfCookingPrathaStove_";
	public static readonly string timerOfBurningPrathaStove = "timerOfBurningPrathaStove_";
	public static readonly string priceOfJalaibi = "priceOfJalaibi_";

	public static readonly string timerOfTandoor = "timerOfTandoor";
	public static readonly string timerOfSheera = "timerOfSheera";
	public static readonly string priceOfNan = "priceOfNan_";

	public static readonly string timerOfSugerCaneMachine = "timerOfSugerCaneMachine_";
	public static readonly string priceOfJuiceSugerCane = "priceOfJuiceSugerCane_";
	public static readonly string priceOfPrathaSalad = "priceOfPrathaSalad_";
	public static readonly string priceOfPrathaSauce = "priceOfPrathaSauce_";

	public static readonly string timerOfCookingJalaibiStove ="timerOfCookingJalaibiStove_";
	public static readonly string timerOfBurningJalaibiStove = "timerOfBurningJalaibiStove_";
	public static readonly string priceOfPratha = "priceOfPratha_";

	//Keys for unlocking the store
	public static readonly string unlockOven = "UNLOCK_OVEN_";
	/// <summary>
	/// The unlock values in this block are upper case and end in an underscore, apart from
	/// unlockChiniesRiceSauce.
	/// </summary>
	public static readonly string unlockPattyStoves = "UNLOCK_PATTY_STOVE_";
	public static readonly string unlockShashlikStoves = "UNLOCK_SHASHLIK_STOVE_";
	public static readonly string unlockFishStoves = "UNLOCK_FISH_STOVE_";
	public static readonly string unlock_Chinies_Rice_Stoves = "UNLOCK_CHINIES_RICE_STOVE_";
	public static readonly string unlockPlates = "UNLOCK_PLATE_";
	public static readonly string unlockFishPlates = "UNLOCK_FISH_PLATE_";
	public static readonly string unlockScene2Plates = "UNLOCK_PLATE_SCENE_2_";
	public static readonly string unlockScene2PlateRice = "UNLOCK_PLATE_RICE_SCENE_2_";
	public static readonly string unlockJuiceGlasses = "UNLOCK_JUICE_GLASSES_";
	/// <summary>
	/// UNLOCK_JUICE_GLASSES_ is the start of both this value and the ice cream one. A key made from
	/// unlockJuiceGlasses plus a suffix beginning SODA_ or ICE_CREAM_ would therefore equal one
	/// made from these fields, so suffixes added to the shorter value have to avoid those starts.
	/// </summary>
	public static readonly string unlockSodaGlasses = "UNLOCK_JUICE_GLASSES_SODA_";
	public static readonly string unlockIceCreamGlasses = "UNLOCK_JUICE_GLASSES_ICE_CREAM_";
	public static readonly string unlockFriesPackets = "UNLOCK_FRIES_PACKET_";
	public static readonly string unlockTomato ="UNLOCK_TOMATO_";
	public static readonly string unlockOnionSalad = "UNLOCK_ONION_SALAD_";
	public static readonly string unlockLettuce = "UNLOCK_LETTUCE_";
	public static readonly string unlockChinies_Rice_Salad = "UNLOCK_CHINIES_RICE_SALAD_";
	public static readonly string unlockKitchup = "UNLOCK_KITCHUP_";
	public static readonly string unlockBBQSauce =  "UNLOCK_BBQ_SAUCE_";
	public static readonly string unlockSauce ="UNLOCK_SAUCE_";
	/// <summary>
	/// This value has no trailing underscore, unlike the other unlock values, so anything appended
	/// joins directly onto SAUCE.
	/// </summary>
	public static readonly string  unlockChiniesRiceSauce = "UNLOCK_CHINIES_RICE_SAUCE";
	 
	/// <summary>
	/// Most upgrade values start with UPGRADED_, but lobsterUpgraded's value begins RICE_ and
	/// donutUpgraded's begins DONUT_.
	/// </summary>
	public static readonly string coinsUpgraded = "UPGRADED_COINS_";
	public static readonly string meatPattyUpgraded = "UPGRADED_MEAT_PATTY_";
	public static readonly string meatShashlikUpgraded = "UPGRADED_MEAT_SHASHLIK_";
	public static readonly string dessertUpgraded = "UPGRADED_DESSERT_";
	/// <summary>
	/// The value names rice and meat patty, not the lobster in the field name.
	/// </summary>
	public static readonly string lobsterUpgraded = "RICE_MEAT_PATTY_";
	public static readonly string donutUpgraded = "DONUT_DESSERT_UPGRADE_";
	public static readonly string meatFishUpgraded = "UPGRADED_MEAT_FISH_";
	public static readonly string chiniesRiceUpgraded = "UPGRADED_CHINIES_RICE_";
	public static readonly string cupCakeUpgraded = "UPGRADED_CUP_CAKE_";
	public static readonly string sauceUpgraded = "UPGRADED_SAUCE_";

	/// <summary>
	/// upgradeHotDogBurger's value starts with UNLOCK_, while the other three here start with
	/// UPGRADE_.
	/// </summary>
	public static readonly string upgradeHotDogBurger = "UNLOCK_HOT_DOG_BURGER_";
	public static readonly string upgradeCakeMaker = "UPGRADE_CAKE_MAKER_";
	public static readonly string upgradePieMaker = "UPGRADE_PIE_MAKER_";
	public static readonly string upgradeGolGappyMaker = "UPGRADE_GOL_GAPPY_MAKER_";

	public static readonly string unlockLassiGlasses = "UNLOCK_LASSI_GLASSES_";
	public static readonly string unlockBhajiStoves = "UNLOCK_BHAJI_STOVE_";
	public static readonly string bhajiUpgraded = "UPGRADED_BHAJI_";
	public static readonly string pooriUpgraded = "UPGRADED_POORI_";
	public static readonly string unlockPooriStove = "UNLOCK_POORI_STOVE_";

	public static readonly string unlockDosaStoves = "UNLOCK_DOSA_STOVE_";
	public static readonly string dosaUpgraded = "UPGRADED_DOSA_";
	public static readonly string unlockDosaPlates = "UNLOCK_PLATE_DOSA_";
	public static readonly string unlockPooriPlate = "UNLOCK_PLATE_POORI_";
	public static readonly string upgradeDosaSalad = "UPGRADE_DOSA_SALAD_";
	public static readonly string unlockDosaSauce = "UNLOCK_DOSA_SAUCE_";
	/// <summary>
	/// The field says upgrade, but the value starts with UNLOCK_ and spells PORI; upgradePooriSalad
	/// below likewise starts with UNLOCK_.
	/// </summary>
	public static readonly string upgradePooriSauce = "UNLOCK_PORI_SAUCE_";
	public static readonly string upgradePooriSalad = "UNLOCK_POORI_SALAD_";
	public static readonly string unlockOnionPlate = "UNLOCK_PLATE_ONION_";

	public static readonly string unlockKababStoves = "UNLOCK_KABAB_STOVE_";
	public static readonly string kababUpgraded = "UPGRADED_KABAB_";
	public static readonly string unlockJalaibiPlates = "UNLOCK_PLATE_JALAIBI_";
	public static readonly string upgradeKheer = "UPGRADE_KHEER_";
	public static readonly string unlockGulabJaman = "UNLOCK_GULAB_JAMAN_";

	public static readonly string unlockPrathaStove = "UNLOCK_PRATHA_STOVE_";
	public static readonly string jalaibiUpgraded = "UPGRADED_JALAIBI_";
	public static readonly string upgradeTandoor = "UPGRADE_TANDOOR_";
	public static readonly string unlockJuice_Suger_Cane_Glasses = "UNLOCK_JUICE_SUGER_CANE_GLASSES_";
	public static readonly string unlockSheeraPlate = "UNLOCK_PLATE_SHEERA_";
	public static readonly string unlockPrathaPlate = "UNLOCK_PLATE_PRATHA_";
	/// <summary>
	/// upgradePrathaSalad and upgradePrathaSauce also hold UNLOCK_ values despite their upgrade
	/// names.
	/// </summary>
	public static readonly string upgradePrathaSalad = "UNLOCK_PRATHA_SALAD_";
	public static readonly string upgradePrathaSauce = "UNLOCK_PRATHA_SAUCE_";
	public static readonly string unlockJalaibiStove  = "UNLOCK_JALAIBI_STOVE_";
	public static readonly string prathaUpgraded = "UPGRADED_PRATHA_";

	/// <summary>
	/// Unlike the key strings around it, this value contains a space.
	/// </summary>
	public static readonly string customerState = "Customer State";

	/// <summary>
	/// Five distinct codes, 0 to 4 in consecutive order, so they can index a five-slot array. Being
	/// static readonly rather than const, they cannot serve as switch case labels, and a value
	/// outside 0 to 4 matches none of them.
	/// </summary>
	public static readonly int moveAnimCustomer = 0;
	public static readonly int hyAnimCustomer = 1;
	public static readonly int normalAnimCustomer = 2;
	public static readonly int smileAnimCustomer = 3;
	public static readonly int angryAnimCustomer = 4;


	/// <summary>
	/// The value reads 80000 while the field name reads 8000, and the value begins with a digit.
	/// </summary>
	public static string achievment8000CoinsSpentUnlocked = "80000CoinsSpentUnlocked";
	public static string leaderboard_high_scores = "LEADERBOARD_ID_PLACEHOLDER";

	public static string trophiesOwn = "trophiesOwn";
	public static string isFirstTime = "isFirstTime";

	/// <summary>
	/// The value lacks the "is" of the field name and reads EnergyFilledSchedual.
	/// </summary>
	public static string isEnergyFilledSchedualed = "EnergyFilledSchedual";
	public static string isLevelClicked = "isLevelClicked";


}
