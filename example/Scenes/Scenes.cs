// The scenes the game loads, by name, as the Unity project's build settings list them.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The name of the first scene, which Register uses as the key for Boot.
    /// </summary>
    public const string boot = "Boot";

    /// <summary>
    /// Each name is the key EngineHost uses to find a builder method, so a scene is only found when
    /// the name it is loaded by matches one of these strings exactly as written.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene(boot, Boot);
        EngineHost.RegisterScene("Main Menu", MainMenu);
        EngineHost.RegisterScene("GamePlay", GamePlay);
        EngineHost.RegisterScene("GamePlay Little Inida", GamePlayLittleIndia);
    }

    // The first scene: the splash, and the objects that live across scenes.
    static void Boot()
    {
        Kit.Add<VideoSplash>("Splash");
        SoundManager sound = Kit.Blank(Kit.Add<SoundManager>("SoundManager"), 4);   // BurnSound plays burnSounds[0..3] in turn
        sound.soundAudioSource = Kit.Add<AudioSource>("SoundSource", sound.transform);
        sound.musicAudioSource = Kit.Add<AudioSource>("MusicSource", sound.transform);
        sound.voiceOversSource = Kit.Add<AudioSource>("VoiceOversSource", sound.transform);
        sound.tutorialSource = Kit.Add<AudioSource>("TutorialSource", sound.transform);
        Kit.Add<ItemsEconomy>("ItemsEconomy");
        // No length is passed, so any empty sprite array on ProductsGame gets the default of three
        // placeholders, and each order sprite field gets art named after that field.
        Kit.Blank(Kit.Add<ProductsGame>("ProductsGame"));
        InitializeEverything init = Kit.Add<InitializeEverything>("InitializeEverything");
        AssetsLoadingScript assets = Kit.Add<AssetsLoadingScript>("AssetsLoading");
        // One flag for each downloadable scene; a level stone with sceneNumber 1 or 2 reads
        // isDownloaded[sceneNumber - 1].
        assets.isDownloaded = new bool[2];
        assets.downloadDialogue = Kit.Obj("DownloadDialogue", assets.transform, false);
        assets.fillDownloadImage = Kit.Img("DownloadBar", assets.downloadDialogue.transform);
        assets.downloadText = Kit.Label("DownloadText", assets.downloadDialogue.transform);
        // InitializeEverything and the loading script share a single download dialogue object, so
        // showing or hiding it from either one affects both.
        init.assetBundleBg = assets.downloadDialogue;
        init.assetLoadingScript = assets;
    }
}
