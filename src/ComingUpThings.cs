/*
 * Opens a page with a small overshoot tween and optionally disables an animator. Closing plays an
 * overshoot, then a shrink, and only after both tweens finish does it deactivate the page and its
 * parent.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ComingUpThings : MonoBehaviour
{
    [Header("GamObject")]
    public GameObject pageToOpen;

    public Animator animatorToOFF;

    // Start is called before the first frame update
    private void Start()
    {
    }

    public void tapOnOpenPage()
    {
        SoundManager._instance.buttonSound(0.3f);
        pageToOpen.transform.parent.gameObject.SetActive(true);
        pageToOpen.SetActive(true);
        // The animator is only disabled here; closing the page does not enable it again.
        if (animatorToOFF != null) { animatorToOFF.enabled = false; }

        pageToOpen.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(() =>
        {
            pageToOpen.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        });
    }

    public void clickOnCrossButtonOfPage()
    {
        SoundManager._instance.popUpSound(0.3f);
        SoundManager._instance.buttonSound(0.3f);
        pageToOpen.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(() =>
        {
            // Deactivation waits for the shrink to finish, so the page stays visible while it
            // scales down.
            pageToOpen.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.2f).OnComplete(() =>
            {
                pageToOpen.transform.parent.gameObject.SetActive(false);
                pageToOpen.transform.gameObject.SetActive(false);
            });
        });
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
