// Starts the game scene as the start builds it, from a clean state, and reads what it shows.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static string PrefsFile;

    /// <summary>A fresh start of the app: new saved data unless kept, the device as given.</summary>
    public static GameManager Start(SystemLanguage language = SystemLanguage.English,
        RuntimePlatform platform = RuntimePlatform.LinuxPlayer, bool keepSave = false, Action before = null, bool run = true)
    {
        if (keepSave) PlayerPrefs.Save();   // as the engine saves on quitting
        Engine.Reset();
        if (!keepSave)
        {
            if (PrefsFile != null) File.Delete(PrefsFile);
            PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        }
        PlayerPrefs.FilePath = PrefsFile;
        Application.systemLanguage = language;
        Application.platform = platform;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Screen.width = 640; Screen.height = 1136;
        GameManager.isNowAdfuri00 = GameManager.isNowAdfuri01 = GameManager.isNowAdfuri02 = GameManager.isNowAdfuri3 = false;
        GameManager.isFirstAdfuri = GameManager.isFirstAdfuri01 = GameManager.isFirstAdfuri02 = GameManager.isFirstAdfuri3 = true;
        GameManager.intAdCt = 0;
        GameManager.ad0 = GameManager.ad1 = GameManager.ad2 = GameManager.ad3 = -1;
        before?.Invoke();
        GameScene.BuildGameScene();
        if (run) Run();
        return Find<GameManager>();
    }

    public static void Run() => Engine.RunUntilIdle();
    public static T Find<T>() where T : Component => (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    public static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);
    public static bool Shown(string name) => Obj(name).activeSelf;
    public static string Text(string name) => Obj(name).GetComponent<Text>().text;
    public static string Sprite(string name) => Obj(name).GetComponent<Image>().sprite?.name;
    public static float Alpha(string name) => Obj(name).GetComponent<CanvasGroup>().alpha;

    /// <summary>The item bar, slot by slot, as the player sees it.</summary>
    public static string[] Bar() => Enumerable.Range(0, 5).Select(i => Obj("ItemListButton[" + i + "]"))
        .Where(o => o.activeSelf).Select(o => o.GetComponent<Image>().sprite.name).ToArray();

    /// <summary>Selects a held item, as a first tap on its button does.</summary>
    public static void Select(string item)
    {
        var slot = Enumerable.Range(0, 5).First(i => Obj("ItemListButton[" + i + "]").GetComponent<Image>().sprite?.name == item);
        typeof(ItemManager).GetMethod("pushItemBtn0" + slot).Invoke(Find<ItemManager>(), null);
    }
}
