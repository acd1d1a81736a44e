/*
 * Tests ItemsEconomy and ProductsGame without any scene. Wallet() resets the engine host and adds
 * fresh components, and each test works on that pair. The checks cover the totals' setters,
 * subtractors and PlayerPrefs keys, and how initializeData lays out a level's customers and
 * targets across every row of LevelsData. They also cover how the combo functions map a plate to
 * an order id, and that loadSprites picks up a replaced sprite. suffixOfWorld turns a world number
 * into the suffix its order ids end in.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class EconomyTests
{
    /// <summary>
    /// Indexed by world: "A1" belongs to world 0 and "B3_2" to world 3; id.Substring(2) of "B3_1"
    /// is "_1".
    /// </summary>
    static readonly string[] suffixOfWorld = { "", "_0", "_1", "_2" };

    static ItemsEconomy Wallet()
    {
        // Reset comes first, so no object from an earlier test remains. ProductsGame is added
        // before ItemsEconomy, and the tests reach it later through ProductsGame.instance.
        EngineHost.Reset();
        new GameObject("Products").AddComponent<ProductsGame>();
        return new GameObject("Economy").AddComponent<ItemsEconomy>();
    }

    /// <summary>
    /// Setting 5 then 7 gives 12 where the setter adds to the total, and 7 for candies, where it
    /// replaces. SUBTRACT_ with 4 then leaves 8, or 3, under the PlayerPrefs key named by the
    /// GameConstants field.
    /// </summary>
    [Theory]
    [InlineData("TOTAL_COINS_OF_GAME", "totalCoins", 12)]
    [InlineData("TOTAL_GEMS_OF_GAME", "totalGems", 12)]
    [InlineData("TOTAL_ENERGY_OF_GAME", "totalEnergy", 12)]
    [InlineData("TOTAL_CANDIES_OF_GAME", "totalCandies", 7)]
    [InlineData("TOTAL_BOOST_NO_BURN", "numberOfNoBurnBoosts", 12)]
    [InlineData("TOTAL_BOOST_INSTANT_COOK", "numberOfInstantCookBoosts", 12)]
    [InlineData("TOTAL_BOOST_NO_CUSTOMER_ANGRY", "numberOfCustomerBoosts", 12)]
    [InlineData("TOTAL_BOOST_DOUBLE_COINS", "numberOfDoubleCoinsBoosts", 12)]
    [InlineData("TOTAL_BOOST_AUTO_SERVE_CUSTOMER", "numberOfAutoServeCustomerBoosts", 12)]
    public void SettersAddExceptCandiesSubtractorsTakeAwayAndPlayerPrefsKeepIt(string member, string key, int afterFiveThenSeven)
    {
        ItemsEconomy wallet = Wallet();
        // Members are found by name: the property SET_GET_ plus the member, the method SUBTRACT_
        // plus it, and the static key field read with a null target.
        PropertyInfo total = typeof(ItemsEconomy).GetProperty("SET_GET_" + member);
        total.SetValue(wallet, 5);
        total.SetValue(wallet, 7);
        Assert.Equal(afterFiveThenSeven, total.GetValue(wallet));
        typeof(ItemsEconomy).GetMethod("SUBTRACT_" + member).Invoke(wallet, new object[] { 4 });
        Assert.Equal(afterFiveThenSeven - 4, PlayerPrefs.GetInt((string)typeof(GameConstants).GetField(key).GetValue(null)));
    }

    /// <summary>
    /// For example, level 27 with 2 sub-levels is world 1 with subLevelNumber 1, and its first
    /// customer's first order is "B3_0".
    /// </summary>
    [Theory]
    [InlineData(1, 1, 0, "A1")]
    [InlineData(27, 2, 1, "B3_0")]
    [InlineData(52, 3, 3, "B3_2")]
    [InlineData(92, 1, 2, "B3_1")]
    public void ALevelOrdersTheDishesOfItsWorldItsNewDishFirst(int level, int subLevels, int world, string newDish)
    {
        ItemsEconomy wallet = Wallet();
        wallet.initializeData(level, subLevels);
        Assert.Equal(world, wallet.gpNumber);
        Assert.Equal(subLevels - 1, wallet.subLevelNumber);
        // There is one order list per customer, each with one to three ids, all in the level's
        // world and all with ingredients.
        Assert.Equal(wallet.totalCustomerOfLevel, wallet.levelDataList.Count);
        Assert.Equal(newDish, wallet.levelDataList[0][0]);
        foreach (List<string> customer in wallet.levelDataList)
        {
            Assert.InRange(customer.Count, 1, 3);
            foreach (string id in customer)
            {
                Assert.Equal(suffixOfWorld[world], id.Substring(2));
                Assert.NotEmpty(ProductsGame.instance.getIngridientsList(id));
            }
        }
    }

    [Fact]
    public void EveryWorldStartsAtATutorialLevelAndEveryTargetCanBeReached()
    {
        ItemsEconomy wallet = Wallet();
        int cheapestOrder = wallet.PRICE_OF_CAKE; // a single item; a main dish pays more
        int levels = LevelsData.levels.GetLength(0);
        for (int level = 1; level <= levels; level++)
        {
            for (int subLevels = 1; subLevels <= 3; subLevels++)
            {
                wallet.initializeData(level, subLevels);
                int orders = 0;
                wallet.levelDataList.ForEach(customer => orders += customer.Count);
                // With 9 orders in all, the coin target may be at most 9 × PRICE_OF_CAKE and the
                // dish target at most 9.
                Assert.InRange(wallet.targetCoins, 0, orders * cheapestOrder);
                Assert.InRange(wallet.targetDishes, 0, orders);
                Assert.InRange(wallet.targetThumbsUp, 0, wallet.totalCustomerOfLevel);
                // At least one of the three targets must be above zero.
                Assert.True(wallet.targetCoins + wallet.targetDishes + wallet.targetThumbsUp > 0);
            }
            // Rows are 0-based, so levels[level - 2, 0] is the previous level's row. When it
            // differs from the gpNumber just set, this level opens a new world and must be a
            // tutorial level; every tutorial level must be such a level.
            bool firstOfWorld = level == 1 || LevelsData.levels[level - 2, 0] != wallet.gpNumber;
            Assert.Equal(firstOfWorld, Array.IndexOf(GameConstants.levelNumberForTutorial, level) >= 0);
        }
    }

    [Fact]
    public void APlateWithTheItemsOfAnOrderServesThatOrder()
    {
        Wallet();
        ProductsGame products = ProductsGame.instance;
        // Each combo function handles one dish letter in one world; its key is the letter plus
        // that world's suffix.
        Dictionary<string, Func<List<string>, string>> plates = new Dictionary<string, Func<List<string>, string>>
        {
            { "A", products.steakComboId }, { "B", products.fishComboId },
            { "A_0", products.shashlikComboId }, { "B_0", products.chiniesRiceComboId },
            { "A_1", products.dosaComboId }, { "B_1", products.pooriComboId },
            { "A_2", products.jalaibiComboId }, { "B_2", products.prathaComboId },
        };
        for (int world = 0; world < 4; world++)
        {
            foreach (string dish in new[] { "A", "B" })
            {
                for (int n = 1; n <= 3; n++)
                {
                    string id = dish + n + suffixOfWorld[world];
                    List<string> placed = new List<string> { "Plate" };
                    placed.AddRange(products.getIngridientsList(id));
                    // Reverse(1, Count - 1) keeps "Plate" first: Plate, x, y, z becomes Plate, z,
                    // y, x.
                    placed.Reverse(1, placed.Count - 1); // add-ons in any order
                    Assert.Equal(id, plates[dish + suffixOfWorld[world]](placed));
                }
            }
        }
        // Steak with ketchup but no tomato matches no order, so the function returns an empty
        // string.
        Assert.Equal(string.Empty, products.steakComboId(new List<string> { "Plate", ProductsGame.STEAK, ProductsGame.KETCHUP }));
        // Every single-item product has exactly one ingredient.
        foreach (string single in new[] { products.cake_ID(), products.glass_Juice_ID(), products.pie_ID(), products.glass_Soda_ID(),
            products.glass_Lassi_ID(), products.golGappy_ID(), products.glass_Suger_Can_ID(), products.nan_ID() })
            Assert.Single(products.getIngridientsList(single));
    }

    [Fact]
    public void AnOrderBubbleShowsTheSpriteAnUpgradeLoaded()
    {
        Wallet();
        // After loadSprites, the sprite for A1's first ingredient is the replaced SteakSprite.
        ProductsGame.instance.SteakSprite = new Sprite("steak 2");
        ProductsGame.instance.loadSprites();
        Assert.Equal("steak 2", ProductsGame.instance.getSprite(ProductsGame.instance.getIngridientsList("A1")[0]).name);
    }
}
