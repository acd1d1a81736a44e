// The bonus level's pieces of the gameplay shell: its header with the trash and angry-customer marks, the count on the
// target bar, and the level-over dialogue that three marks of a kind bring.
using UnityEngine;

partial class GamePlayScene
{
    // GameManager shows the header on a bonus level; each item in the trash or angry customer turns one mark off.
    void BonusHud(Transform hud)
    {
        TargetedScript target = ui.targetedScript;
        target.bonus_TargetCurrentText = Kit.Label("BonusTargetText", target.transform);
        target.bonus_TargetCurrentText.gameObject.SetActive(false);
        gm.bonusLevelHeader = Kit.Img("BonusLevelHeader", hud, false).gameObject;
        Kit.Label("BonusLevelText", gm.bonusLevelHeader.transform, "Bonus Level");
        gm.trashUI = Marks("TrashMarks", "Trash");
        gm.angryCustomerUI = Marks("AngryCustomerMarks", "AngryCustomer");
    }

    GameObject Marks(string name, string mark)
    {
        Transform marks = Kit.Obj(name, gm.bonusLevelHeader.transform).transform;
        for (int i = 1; i <= 3; i++)
            Kit.Img(mark + i, marks).sprite = Kit.Art(mark + "On");
        return marks.gameObject;
    }

    // What the bonus level earned: its count and the gems for its coins; then home, or next to the map.
    void LevelOver()
    {
        Transform over = Kit.Img("LevelOver", popups, false).transform;
        complete.levelOverDialogue = over.gameObject;
        complete.targetCoinsTextForLevelover = Kit.Label("TargetText", over);
        complete.targetGemsTextForLevelover = Kit.Label("GemsText", over);
        Kit.Btn("HomeButton", over, complete.clickOnHome);
        Kit.Btn("NextButton", over, complete.clickOnNext);
    }
}
