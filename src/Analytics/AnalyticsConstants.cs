/*
 * Shared constants for analytics calls: readonly strings that label events, and integer ids that
 * each identify one boost type.
 */
using UnityEngine;

public class AnalyticsConstants
{


    /// <summary>
    /// Started, completed and failed share the same label text, so only the field used tells them
    /// apart.
    /// </summary>
    public static readonly string logLevelStarted = "Level Number , Sublevel Number";
    public static readonly string logLevelCompleted = "Level Number , Sublevel Number";
    public static readonly string logLevelFailed ="Level Number , Sublevel Number";
    public static readonly string upgradeItemButton = "Upgrade name button clicked";
    public static readonly string upgradeItem = "upgrade number time";
    public static readonly string rewardedVideo = "Watch Video Button";
    public static readonly string adShown = "Ad Shown";
    public static readonly string buttonPressed = "id  button Clicked";
    public static readonly string purchseSeccessfully = "id  purchase successfully";
    public static readonly string purchseFailed = "id  purchase failed";
    public static readonly string coinsGained = "number coins gained";
    public static readonly string coinsLost = "number coins lost";
    public static readonly string gemsGained = "number gems gained";
    public static readonly string gemsLost = "number gems lost";
    public static readonly string energyGained = "Energy gained";
    public static readonly string energyLost = "Energy lost";
    public static readonly string powerUp = "Power up active";

    /// <summary>
    /// The boost ids run from 1 to 5, one per boost type; AutoServeCustomerBoost passes
    /// autoserve_boost_id as the content id when it logs a boost being used.
    /// </summary>
    public static readonly int customer_boost_id = 1;
    public static readonly int doublecoin_boost_id = 2;
    public static readonly int noburn_boost_id = 3;
    public static readonly int instantcook_boost_id = 4;
    public static readonly int autoserve_boost_id = 5;
}
