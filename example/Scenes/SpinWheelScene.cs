// The daily spin wheel and the game-center (sign-in and leaderboard) dialogue of the "Main Menu" scene.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The slices in the order SpinWheel.giveReward pays them.
    static readonly string[] spinRewards = { "300Coins", "30Gems", "20Gems", "DoubleCoinsBoost", "NoBurnBoost",
        "InstantCookBoost", "500Coins", "NoAngryCustomerBoost" };

    static void SpinWheel(Transform canvas, MainMenuUI ui, Transform screen)
    {
        SpinWheel wheel = Kit.Add<SpinWheel>("SpinWheel", canvas);
        wheel.mainMenuUI = ui;
        Kit.Btn("DailySpinButton", screen, wheel.clickOnDailySpinButton);

        // The pop-up (it opens and closes) and its panel (its first child, which scales in).
        wheel.dailySpin = Kit.Img("DailySpin", wheel.transform, false).gameObject;
        Transform panel = Kit.Img("SpinPanel", wheel.dailySpin.transform).transform;
        wheel.spin = Kit.Img("Wheel", panel).gameObject;
        wheel.reward = new List<Sprite>();
        for (int i = 0; i < spinRewards.Length; i++)
        {
            wheel.reward.Add(Kit.Art(spinRewards[i]));
            Kit.Add<Image>("Slice" + i, wheel.spin.transform).sprite = wheel.reward[i];
        }
        // Fast first, slowing down to a stop.
        wheel.animationCurves = new List<AnimationCurve> {
            new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 0.8f), new Keyframe(1f, 1f)),
            new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.3f, 0.6f), new Keyframe(0.7f, 0.95f), new Keyframe(1f, 1f)) };
        Kit.Btn("SpinButton", panel, wheel.clickOnSpinbutton);
        Kit.Btn("CloseButton", panel, wheel.clickOnCrossButton);

        wheel.claimRewardDialogue = Kit.Img("ClaimRewardDialogue", wheel.dailySpin.transform, false).gameObject;
        Kit.Label("ClaimText", wheel.claimRewardDialogue.transform, "You won");
        wheel.claimRewardImage = Kit.Img("ClaimRewardImage", wheel.claimRewardDialogue.transform);
        Kit.Btn("ClaimButton", wheel.claimRewardDialogue.transform, wheel.giveReward);
    }

    // The settings fan's game-center button opens this dialogue; the trophies on the wallet bar open the leaderboard.
    static void GameCenter(Transform canvas, MainMenuUI ui)
    {
        Transform backdrop = Kit.Img("GameCenterPopup", canvas, false).transform;
        ui.gamecenterDialogue = Kit.Img("GameCenterDialogue", backdrop, false).gameObject;
        Kit.Label("GameCenterText", ui.gamecenterDialogue.transform, "Sign in to save your trophies on the leaderboard");
        Kit.Btn("SignInButton", ui.gamecenterDialogue.transform, ui.signInGameCenter);
        Kit.Btn("SignOutButton", ui.gamecenterDialogue.transform, ui.signOutGameCenter);
        Kit.Btn("CloseButton", ui.gamecenterDialogue.transform, ui.closeGameCenterDialogue);
        ui.trophiesForShowOnBar.gameObject.AddComponent<Button>().onClick.AddListener(ui.clickOnShowLeaderTrophies);
    }
}
