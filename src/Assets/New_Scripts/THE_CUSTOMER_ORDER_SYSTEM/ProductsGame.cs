/*
 * Holds the table of customer orders: each order id maps to the item names it needs, and each item
 * name maps to the sprite shown in the order bubble. It also works the other way, turning the
 * names placed on a plate back into an order id. A single instance is kept across scene loads, and
 * any later copy destroys itself. The sprite lookup is a snapshot of the public Sprite fields,
 * taken by loadSprites, so a field changed later only reaches getSprite after loadSprites runs
 * again. Dishes A and B come in three tiers for each world suffix, while C and D have one fixed id
 * each.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dishes customers order: order ids, what each order holds, the sprites of the order bubble,
/// and the id of what a plate or an item serves.
/// </summary>
public class ProductsGame : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake and kept from then on; null before any ProductsGame has woken.
    /// </summary>
    public static ProductsGame instance;

    // The names (TappingItems.nameOfItem / Plate.nameOfItem) the scenes give the items, one place for all.
    public const string STEAK = "Steak", TOMATO_SALAD = "TomatoSalad", KETCHUP = "Ketchup";
    public const string FISH_PLATE = "FishPlate", FISH = "Fish", LETTUCE_SALAD = "LettuceSalad", SAUCE = "Sauce";
    public const string CAKE = "Cake", JUICE = "Juice";
    public const string SHASHLIK = "Shashlik", ONION_SALAD = "OnionSalad", BBQ_SAUCE = "BBQSauce";
    public const string CHINIES_RICE = "ChiniesRice", MANCHURIAN_SAUCE = "ManchurianSauce", RICE_SALAD = "RiceSalad";
    public const string PIE = "Pie", SODA = "Soda";
    public const string DOSA = "Dosa", DOSA_SALAD = "DosaSalad", DOSA_SAUCE = "DosaSauce";
    public const string POORI = "Poori", BHAJI = "Bhaji", POORI_SALAD = "PooriSalad", POORI_SAUCE = "PooriSauce";
    public const string LASSI = "Lassi", GOL_GAPPY = "GolGappy";
    public const string JALAIBI = "Jalaibi", KHEER = "Kheer", GULAB_JAMAN = "GulabJaman";
    public const string PRATHA = "Pratha", KABAB = "Kabab", PRATHA_SAUCE = "PrathaSauce", PRATHA_SALAD = "PrathaSalad";
    public const string SUGER_CANE_JUICE = "SugerCaneJuice", NAN = "Nan";

    // Order id -> what it holds. A and B are a world's two main dishes (1 = alone, 2 = with its first add-on,
    // 3 = with both), C and D its single items; ids of world gpNumber 0 have no suffix, gpNumber 1 "_0",
    // gpNumber 2 "_1", gpNumber 3 "_2".
    static readonly Dictionary<string, List<string>> ingridients = new Dictionary<string, List<string>>
    {
        { "A1", new List<string> { STEAK } },
        { "A2", new List<string> { STEAK, TOMATO_SALAD } },
        { "A3", new List<string> { STEAK, TOMATO_SALAD, KETCHUP } },
        { "B1", new List<string> { FISH_PLATE, FISH } },
        { "B2", new List<string> { FISH_PLATE, FISH, LETTUCE_SALAD } },
        { "B3", new List<string> { FISH_PLATE, FISH, LETTUCE_SALAD, SAUCE } },
        { "C1", new List<string> { CAKE } },
        { "D1", new List<string> { JUICE } },
        { "A1_0", new List<string> { SHASHLIK } },
        { "A2_0", new List<string> { SHASHLIK, ONION_SALAD } },
        { "A3_0", new List<string> { SHASHLIK, ONION_SALAD, BBQ_SAUCE } },
        { "B1_0", new List<string> { CHINIES_RICE } },
        { "B2_0", new List<string> { CHINIES_RICE, MANCHURIAN_SAUCE } },
        { "B3_0", new List<string> { CHINIES_RICE, MANCHURIAN_SAUCE, RICE_SALAD } },
        { "C1_0", new List<string> { PIE } },
        { "D1_0", new List<string> { SODA } },
        { "A1_1", new List<string> { DOSA } },
        { "A2_1", new List<string> { DOSA, DOSA_SALAD } },
        { "A3_1", new List<string> { DOSA, DOSA_SALAD, DOSA_SAUCE } },
        { "B1_1", new List<string> { POORI, BHAJI } },
        { "B2_1", new List<string> { POORI, BHAJI, POORI_SALAD } },
        { "B3_1", new List<string> { POORI, BHAJI, POORI_SALAD, POORI_SAUCE } },
        { "C1_1", new List<string> { LASSI } },
        { "D1_1", new List<string> { GOL_GAPPY } },
        { "A1_2", new List<string> { JALAIBI } },
        { "A2_2", new List<string> { JALAIBI, KHEER } },
        { "A3_2", new List<string> { JALAIBI, KHEER, GULAB_JAMAN } },
        { "B1_2", new List<string> { PRATHA, KABAB } },
        { "B2_2", new List<string> { PRATHA, KABAB, PRATHA_SAUCE } },
        { "B3_2", new List<string> { PRATHA, KABAB, PRATHA_SAUCE, PRATHA_SALAD } },
        { "C1_2", new List<string> { SUGER_CANE_JUICE } },
        { "D1_2", new List<string> { NAN } },
    };

    /// <summary>
    /// The field names do not follow the item names, and only loadSprites ties them together:
    /// Mix_Vegi_Sprite is TOMATO_SALAD, fries_L_Sprite is LETTUCE_SALAD and Rice_S_Sprite is SAUCE.
    /// </summary>
    [Header("Order Sprites")]
    public Sprite SteakSprite, Mix_Vegi_Sprite, kitchupSprite, fishPlateSprite, fishSprite, fries_L_Sprite, Rice_S_Sprite;
    public Sprite cakeSprite, juiceSprite;
    public Sprite shashlikSprite, onion_Salad_Sprite, bbqSauceSprite, chinies_Rice_Sprite, chinies_Rice_Sauce_Sprite, chinies_Rice_Salad_Sprite;
    public Sprite pieSprite, sodaSprite;
    /// <summary>
    /// pooriBhaji is the sprite for BHAJI and lassiGlass the one for LASSI.
    /// </summary>
    public Sprite dosa, dosaSalad, dosaSauce, poori, pooriBhaji, pooriSalad, pooriSauce, lassiGlass, golGappy;
    public Sprite jalaibi, kheer, gulabJaman, pratha, kabab, prathaSauce, prathaSalad, sugerCaneJuiceGlass;
    // No upgrade changes the nan of an order, so the scene sets it once.
    public Sprite nanSprite;

    /// <summary>
    /// Null until loadSprites runs, so getSprite cannot be used before then.
    /// </summary>
    Dictionary<string, Sprite> sprites;

    /// <summary>
    /// The first instance to wake becomes the shared one and lives through scene loads; an instance
    /// created later, for example when the scene that adds it is loaded again, removes itself
    /// before its own fields are ever read.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            loadSprites();
        }
        else
        {
            // This destroys the whole object, not only this component, so anything else placed on
            // that object goes with it.
            Destroy(gameObject);
        }
    }

    // Called after an upgrade changes one of the sprites above.
    public void loadSprites()
    {
        // A new dictionary replaces the old one on each call; a Sprite field left null gives a
        // null entry rather than a missing key, and every key is a distinct constant, so the
        // initializer never meets a duplicate.
        sprites = new Dictionary<string, Sprite>
        {
            { STEAK, SteakSprite }, { TOMATO_SALAD, Mix_Vegi_Sprite }, { KETCHUP, kitchupSprite },
            { FISH_PLATE, fishPlateSprite }, { FISH, fishSprite }, { LETTUCE_SALAD, fries_L_Sprite }, { SAUCE, Rice_S_Sprite },
            { CAKE, cakeSprite }, { JUICE, juiceSprite },
            { SHASHLIK, shashlikSprite }, { ONION_SALAD, onion_Salad_Sprite }, { BBQ_SAUCE, bbqSauceSprite },
            { CHINIES_RICE, chinies_Rice_Sprite }, { MANCHURIAN_SAUCE, chinies_Rice_Sauce_Sprite }, { RICE_SALAD, chinies_Rice_Salad_Sprite },
            { PIE, pieSprite }, { SODA, sodaSprite },
            { DOSA, dosa }, { DOSA_SALAD, dosaSalad }, { DOSA_SAUCE, dosaSauce },
            { POORI, poori }, { BHAJI, pooriBhaji }, { POORI_SALAD, pooriSalad }, { POORI_SAUCE, pooriSauce },
            { LASSI, lassiGlass }, { GOL_GAPPY, golGappy },
            { JALAIBI, jalaibi }, { KHEER, kheer }, { GULAB_JAMAN, gulabJaman },
            { PRATHA, pratha }, { KABAB, kabab }, { PRATHA_SAUCE, prathaSauce }, { PRATHA_SALAD, prathaSalad },
            { SUGER_CANE_JUICE, sugerCaneJuiceGlass }, { NAN, nanSprite },
        };
    }

    /// <summary>
    /// An unknown id throws KeyNotFoundException; the caller gets the table's own list, so changing
    /// it changes that order for every later caller.
    /// </summary>
    public List<string> getIngridientsList(string orderId)
    {
        return ingridients[orderId];
    }

    /// <summary>
    /// An unknown name throws KeyNotFoundException.
    /// </summary>
    public Sprite getSprite(string ingridientName)
    {
        return sprites[ingridientName];
    }

    // The names placed on a plate (the plate's own name first) -> the order id they make, in whatever
    // order the add-ons went on; empty when they make no order.
    string comboId(List<string> orderNames, string dish, string world)
    {
        // Names that are not part of this dish are dropped, duplicates are kept, and the number
        // appended to the dish letter turns "A" and "_0" into "A3_0"; for example, FishPlate, Fish
        // and Cake with dish "B" and no suffix leaves FishPlate and Fish.
        List<string> placed = orderNames.FindAll(ingridients[dish + 3 + world].Contains);
        // Tiers are tried from 1 to 3, and the first one that fits is returned.
        for (int i = 1; i <= 3; i++)
        {
            List<string> order = ingridients[dish + i + world];
            // Equal counts plus every needed name being present means an exact match; Fish,
            // FishPlate and LettuceSalad fits B2 whatever order they were placed in, while
            // FishPlate, Fish and Sauce fits no tier because B2 needs LettuceSalad instead.
            if (order.Count == placed.Count && order.TrueForAll(placed.Contains))
            {
                return dish + i + world;
            }
        }
        // Also the result when duplicates make the count too high, such as two steaks.
        return string.Empty;
    }

    /// <summary>
    /// The eight dishes map to a letter, A or B, and a world suffix, following the key scheme of
    /// the table.
    /// </summary>
    public string steakComboId(List<string> orderNames) { return comboId(orderNames, "A", ""); }
    public string fishComboId(List<string> orderNames) { return comboId(orderNames, "B", ""); }
    public string shashlikComboId(List<string> orderNames) { return comboId(orderNames, "A", "_0"); }
    public string chiniesRiceComboId(List<string> orderNames) { return comboId(orderNames, "B", "_0"); }
    public string dosaComboId(List<string> orderNames) { return comboId(orderNames, "A", "_1"); }
    public string pooriComboId(List<string> orderNames) { return comboId(orderNames, "B", "_1"); }
    public string jalaibiComboId(List<string> orderNames) { return comboId(orderNames, "A", "_2"); }
    public string prathaComboId(List<string> orderNames) { return comboId(orderNames, "B", "_2"); }

    /// <summary>
    /// Single items always map to the same id, with no check of what is placed.
    /// </summary>
    public string cake_ID() { return "C1"; }
    public string glass_Juice_ID() { return "D1"; }
    public string pie_ID() { return "C1_0"; }
    public string glass_Soda_ID() { return "D1_0"; }
    public string glass_Lassi_ID() { return "C1_1"; }
    public string golGappy_ID() { return "D1_1"; }
    public string glass_Suger_Can_ID() { return "C1_2"; }
    public string nan_ID() { return "D1_2"; }
}
