using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// The worlds past level 40 were asset bundles downloaded on demand. Here their content ships with
// the build: the player still goes through the download, which fills its bar over a short while,
// completes and is remembered in PlayerPrefs (GameConstants.assetBundelStatus + bundle number).
public class AssetsLoadingScript : MonoBehaviour
{
    public static AssetsLoadingScript instance;

    [Header("GameObjects")]
    public GameObject downloadDialogue;

    [Header("UI Stuff")]
    public Image fillDownloadImage;
    public Text downloadText;

    [Header("Other Variables")]
    public bool[] isDownloaded;
    public int bundleToDownload;
    public float downloadTime = 2f;
    public bool isDownloading;

    void Awake()
    {
        // Only one instance survives scene loads. Any later copy destroys itself before touching
        // the flags.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        // The indices of isDownloaded are bundle numbers. Its length comes from the inspector, and
        // any bundle number used must stay below it.
        for (int i = 0; i < isDownloaded.Length; i++)
        {
            isDownloaded[i] = PlayerPrefs.GetInt(GameConstants.assetBundelStatus + i, 0) == 1;
        }
    }

    public void LoadDLCButton()
    {
        // A press while a download is running is ignored.
        if (!isDownloading)
        {
            StartCoroutine(download(bundleToDownload));
        }
    }

    IEnumerator download(int bundleNumber)
    {
        isDownloading = true;
        SoundManager._instance.popUpSound(0.3f);
        downloadDialogue.SetActive(true);
        // The bar grows with frame time. With downloadTime = 2, after 1 s it is at 0.5 and the
        // text reads "Downloading 50%". A downloadTime of 0 skips straight to done.
        for (float time = 0f; time < downloadTime; time += Time.deltaTime)
        {
            fillDownloadImage.fillAmount = time / downloadTime;
            downloadText.text = "Downloading " + Mathf.FloorToInt(time / downloadTime * 100f) + "%";
            yield return null;
        }
        fillDownloadImage.fillAmount = 1f;
        downloadText.text = "Downloaded 100%";
        isDownloaded[bundleNumber] = true;
        PlayerPrefs.SetInt(GameConstants.assetBundelStatus + bundleNumber, 1);
        PlayerPrefs.Save();
        CustomAnalytics.logDesignEvent("asset_bundle_downloaded_" + bundleNumber);
        // "Downloaded 100%" stays on screen for half a second before the dialogue closes.
        yield return new WaitForSeconds(0.5f);
        downloadDialogue.SetActive(false);
        isDownloading = false;
    }
}
