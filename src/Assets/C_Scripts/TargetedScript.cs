/*
 * Drives the level-target HUD: the target icon, the optional side-target image, the total and
 * current counts, and the fill bar. setTargetIconAndText sets up the target and resets progress to
 * zero. addToTarget receives a running total and updates the bar and text. On bonus levels, read
 * from a PlayerPrefs flag, one bonus counter replaces the current and total texts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TargetedScript : MonoBehaviour
{
    [Header("Managers")]
    public UiMAnager uiManager;

    [Header("UI Stuff")]
    public Text targetTotalText;
    public Text targetCurrentText;
    public Text bonus_TargetCurrentText;
    public Image targetedIcon;
    public Image sideTargetImage;
    public Sprite[] targetIconSprite;
    public Sprite[] sideTargetSprites; 
    public Image fillBar;

    [Header("Variables")]
    public int iconNumberActive;
    public float totalTargetSet;
    public float difference;
    public int targetCurrent;
    // Start is called before the first frame update
    void Start()
    {
        // On bonus levels only the bonus counter is shown, and the current/total texts are hidden.
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            bonus_TargetCurrentText.gameObject.SetActive(true);
            targetCurrentText.gameObject.SetActive(false);
            targetTotalText.gameObject.SetActive(false);
        }
    }

    public void setTargetIconAndText(int iconNumber,int totalTarget,int sideTarget)
    {
        totalTargetSet = totalTarget;
        iconNumberActive = iconNumber;

        // A sideTarget of 0 means no side target. Other values index sideTargetSprites and trigger
        // a tutorial id ending in that number.
        if(sideTarget != 0)
        {
            Tutorial.instance.sendIDForTutorial("UseForSidetutprial"+ sideTarget);
            sideTargetImage.sprite = sideTargetSprites[sideTarget];
            sideTargetImage.enabled = true;
        }
        else
        {
            sideTargetImage.enabled = false;
        }
        // Picks the icon sprite whose index equals iconNumber. An out-of-range number leaves the
        // previous sprite.
        for (int i=0;i<targetIconSprite.Length;i++)
        {
            if(i == iconNumber)
            {
                targetedIcon.sprite = targetIconSprite[i];
            }
        }
        fillBar.fillAmount = 0;
        targetTotalText.text = "/" + totalTarget;
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            bonus_TargetCurrentText.text = "0";
        }
        else
        {
            targetCurrentText.text = "0";
        }
    }

    public void addToTarget(int amount)
    {
        // amount is the running total, not an increment. totalTargetSet is a float, so 3 of 10
        // gives a fill of 0.3.
        difference = amount / totalTargetSet;
        fillBar.DOFillAmount(difference, 0.2f);
        // Pulses the icon to 1.2 and back over 0.2 s on each update.
        targetedIcon.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).OnComplete(() =>
        {
            targetedIcon.transform.DOScale(Vector3.one, 0.1f);
        });
        targetCurrent = amount;
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            bonus_TargetCurrentText.text = targetCurrent.ToString();
        }
        else
        {
            targetCurrentText.text = targetCurrent.ToString();
        }
    }
}
