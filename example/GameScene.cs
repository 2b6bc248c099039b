// Builds the scenes in code, as the engine would load them from the scene files: the scripts, the
// ad stand-ins, and for every public field that the scripts read an object named after that field.
using System;
using System.Collections.Generic;
using System.Linq;
using SocialConnector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds scene content from the scripts' own public fields: Open wires the loading scene's one
/// script, and a sceneLoaded handler calls BuildGameScene, which adds the game's scripts, fills
/// their fields through Wire and Value, then hides, fades out and places the objects so made. Every
/// object comes from Obj, so a name read by several fields or scripts gives one shared object.
/// </summary>
public static class GameScene
{
    /// <summary>The items, named as their sprites and inspection panels are.</summary>
    public static readonly string[] Items = {
        "Item_Bellows_00", "Item_Bellows_01", "Item_BlueCrystal_00", "Item_Bottle_00", "Item_Broom_00", "Item_CupCard_00",
        "Item_ExtraItem_00", "Item_ExtraItem_01", "Item_ExtraItem_02", "Item_ExtraItem_03", "Item_ExtraItem_04",
        "Item_Flask_00", "Item_Flask_01", "Item_Goblet_00", "Item_GolemArm_00", "Item_GreenCrystal_00", "Item_Hammer_00",
        "Item_Herb_00", "Item_HourHand_00", "Item_InkBottle_00", "Item_InkBottle_01", "Item_LastKey_00", "Item_Lever_00",
        "Item_Match_00", "Item_MinuteHand_00", "Item_Mirror_00", "Item_MoonCard_00", "Item_RedCrystal_00", "Item_SmallKey_00",
        "Item_StarCard_00", "Item_SunCard_00", "Item_SwordCard_00", "Item_WatchHands_00" };

    // Arrays are sized as the scripts index them.
    static readonly Dictionary<string, int> Sizes = new Dictionary<string, int> {
        ["roomObjects"] = 4, ["floor00Zoom00"] = 4, ["floor00Zoom01"] = 5, ["floor00Zoom02"] = 3, ["floor00Zoom03"] = 1,
        ["floor01Zoom00"] = 4, ["floor01Zoom01"] = 4, ["floor01Zoom02"] = 3, ["floor01Zoom03"] = 1, ["floor01Zoom04"] = 1,
        ["floor02Zoom00"] = 4, ["floor02Zoom01"] = 2, ["floor02Zoom02"] = 1, ["floor02Zoom03"] = 1,
        ["floor03Zoom00"] = 4, ["floor03Zoom01"] = 6, ["floor03Zoom02"] = 4, ["floor03Zoom03"] = 4,
        ["floor04Zoom00"] = 5, ["floor04Zoom01"] = 3, ["floor04Zoom02"] = 1,
        ["floor05Zoom00"] = 4, ["floor05Zoom01"] = 3, ["floor05Zoom02"] = 1, ["floor05Zoom03"] = 1,
        ["floor06Zoom00"] = 4, ["floor06Zoom01"] = 4, ["floor06Zoom02"] = 1, ["floor06Zoom03"] = 1,
        ["Image_Globe00"] = 4, ["Sp_Globe00_Num"] = 8, ["Image_Shelf00"] = 4, ["Button_Shelf00"] = 4, ["sp_Shelf"] = 2,
        ["Image_Golem"] = 2, ["Image_Locker00"] = 4, ["Sp_Locker00_Num"] = 3, ["Image_BlueCrystalCt"] = 6,
        ["Image_Lever00"] = 4, ["Button_Lever00"] = 4, ["sp_LeverOff"] = 4, ["sp_LeverOn"] = 4,
        ["Image_Box00"] = 4, ["Sp_Box00_Num"] = 10, ["Cabinet00Array"] = 4, ["Image_Shelf02"] = 16, ["Sp_Shelf02_Num"] = 2,
        ["Image_Telescope"] = 3, ["Image_MachineCt"] = 7, ["Image_Card"] = 5, ["Sp_Card"] = 5, ["ItemListButton"] = 5,
        ["ItemTargetPanel"] = Items.Length, ["ItemSprite"] = Items.Length };

    // The close-ups whose names GameManager checks; the others are named field[index].
    static readonly Dictionary<string, string[]> Names = new Dictionary<string, string[]> {
        ["roomObjects"] = new[] { "Room00", "Room01", "Room02", "Room03" },
        ["ItemTargetPanel"] = Items, ["ItemSprite"] = Items,
        ["floor02Zoom00"] = new[] { "R02_Cage00_00", "R02_Drawers00_00", "R02_Globe00_00", "R02_LabDoor00_00" },
        ["floor02Zoom01"] = new[] { "R02_Cage00_01", "R02_Globe00_01" },
        ["floor02Zoom02"] = new[] { "R02_Globe00_02" }, ["floor02Zoom03"] = new[] { "R02_Globe00_03" },
        ["floor03Zoom00"] = new[] { "R03_BaseDoor00_00", "R03_Book00_00", "R03_Golem00_00", "R03_ShelfAll00_00" },
        ["floor03Zoom01"] = new[] { "R03_BaseDoor00_01", "R03_Book00_01", "R03_Golem00_01", "R03_Shelf00_01", "R03_Shelf01_01", "R03_Shelf02_01" },
        ["floor03Zoom02"] = new[] { null, "R03_Shelf00_02", "R03_Shelf01_02", "R03_Shelf02_02" },
        ["floor03Zoom03"] = new[] { null, "R03_Shelf00_03", "R03_Shelf01_03", "R03_Shelf02_03" } };

    // Objects that the scene holds hidden until the game shows them.
    static readonly string[] Hidden = {
        "Room01", "Room02", "Room03", "Set_", "Btn_Get_ExtraItem", "Image_Get_ExtraItem", "Image_Card", "Image_BlueCrystalCt",
        "Image_MachineCt", "Movie_Panel", "ItemPanel", "itemBackPanel", "hintCanvas", "MenuCanvas", "HintConfirm",
        "volumeCanvas", "TextBox", "Item_", "ItemListButton" };

    /// <summary>
    /// Name to object for the scene being built; Obj fills it, and Open and BuildGameScene replace
    /// it so that no object of a scene already unloaded is handed out again.
    /// </summary>
    static Dictionary<string, GameObject> named;
    /// <summary>
    /// Keeps the sceneLoaded handler to one; a second Open would otherwise add another, and each
    /// game-scene load would build the scene twice.
    /// </summary>
    static bool hooked;

    /// <summary>Opens the loading scene; the game scene is built each time it loads.</summary>
    public static void Open()
    {
        if (!hooked) SceneManager.sceneLoaded += scene => { if (scene.name == "Scenes/GameScene") BuildGameScene(); };
        hooked = true;
        named = new Dictionary<string, GameObject>();
        // The loading script is wired alone, so a field of it typed as another script finds no
        // match and stays unset.
        Wire(new List<Component> { Obj("LoadScene").AddComponent<LoadScene>() });
    }

    public static void BuildGameScene()
    {
        named = new Dictionary<string, GameObject>();
        var types = new List<Type> { typeof(SliderScript), typeof(SoundManager), typeof(ItemManager), typeof(HintManager),
            typeof(GameManager), typeof(MenuObject), typeof(Moviepop), typeof(ShareSystem), typeof(ReviewBtnObject),
            typeof(MysteryManager), typeof(AdMobManager), typeof(AdfurikunMovieRewardUtility), typeof(AdfurikunMovieNativeAdViewUtility) };
        // FadeManager is kept across scene loads, so a scene loaded again finds it there.
        if (UnityEngine.Object.FindObjectOfType(typeof(FadeManager)) == null) types.Add(typeof(FadeManager));
        // Each script sits on an object named after its class, so a field named, say, GameManager
        // resolves to that script's object.
        var scripts = types.Select(t => Obj(t.Name).AddComponent(t)).ToList();
        // Fields that name the same scene object under other names.
        named["GameObj"] = named["GameManager"];
        // Obj files the object under MenuCanvas, which Hidden matches, so the shared object is
        // hidden although the key menuCanvas matches no prefix.
        named["menuCanvas"] = Obj("MenuCanvas");
        // Wire runs after the aliases so those fields get the existing objects, and before the
        // loop below, so the objects it creates for fields are hidden and faded too.
        Wire(scripts);

        foreach (var pair in named)
        {
            // Prefixes are case-sensitive: Item_Flask_00 and Image_Card[2] are hidden, while
            // Room00 stays shown. In the fade test below, && binds first, so the Movie_Panel
            // exception applies only to Movie_ names; Room01 matches neither floor nor R0.
            if (Hidden.Any(pair.Key.StartsWith)) pair.Value.SetActive(false);
            // Close-ups, floors and movie frames wait faded out until the game fades them in.
            if (pair.Key.StartsWith("floor") || pair.Key.StartsWith("R0") || pair.Key.StartsWith("FloorPanel")
                || pair.Key.StartsWith("Movie_") && pair.Key != "Movie_Panel")
                pair.Value.GetComponent<CanvasGroup>().alpha = 0f;
        }
        // The ad panels: the room ads below the centre, the menu's ad above it.
        foreach (var panel in new[] { "panelObj00", "panelObj01", "panelObj02" }) Place(panel, 0, -420, 600, 120);
        Place("panelObj3", 0, 200, 560, 320);
        // GetComponent finds an AudioSource only if Wire added one for a Component-typed field
        // named bgmSource; Obj by itself gives only an Image, a CanvasGroup and a Text.
        var music = Obj("bgmSource").GetComponent<AudioSource>();
        music.clip = new AudioClip("bgm");
        music.Play();
    }

    /// <summary>
    /// The cast holds because every object's transform is a RectTransform, and Obj creates the
    /// panel if no field named it.
    /// </summary>
    static void Place(string name, float x, float y, float width, float height)
    {
        var rect = (RectTransform)Obj(name).transform;
        rect.localPosition = new Vector3(x, y, 0);
        rect.sizeDelta = new Vector2(width, height);
    }

    /// <summary>
    /// Sets each public instance field of each script, inherited ones included; a null from Value
    /// leaves the field as it was, so numbers, strings and unmatched scripts keep their defaults.
    /// </summary>
    static void Wire(List<Component> scripts)
    {
        foreach (var script in scripts)
            foreach (var field in script.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                if (Value(field.FieldType, field.Name, scripts) is object value) field.SetValue(script, value);
    }

    /// <summary>
    /// Picks a value by the field's type alone: objects and sprites are named after the field, and
    /// arrays take their length from Sizes. The MonoBehaviour test comes before the Component one,
    /// so a script field gets a script from the list, or null when no listed script fits. Other
    /// components are taken from, or added to, the object named after the field.
    /// </summary>
    static object Value(Type type, string field, List<Component> scripts)
    {
        if (type == typeof(GameObject)) return Obj(field);
        if (type == typeof(GameObject[])) return Elements(field).Select(Obj).ToArray();
        if (type == typeof(Sprite)) return new Sprite(field);
        if (type == typeof(Sprite[])) return Elements(field).Select(name => new Sprite(name)).ToArray();
        if (type == typeof(AudioClip)) return new AudioClip(field);
        if (typeof(MonoBehaviour).IsAssignableFrom(type)) return scripts.FirstOrDefault(type.IsInstanceOfType);
        if (typeof(Component).IsAssignableFrom(type)) return Obj(field).GetComponent(type) ?? Obj(field).AddComponent(type);
        return null;
    }

    /// <summary>
    /// For floor03Zoom02, size 4 and names { null, R03_Shelf00_02, ... } give floor03Zoom02[0],
    /// R03_Shelf00_02, R03_Shelf01_02 and R03_Shelf02_02; Image_Card gives Image_Card[0] to
    /// Image_Card[4]; a field missing from Sizes gives none.
    /// </summary>
    static IEnumerable<string> Elements(string field) =>
        Enumerable.Range(0, Sizes.TryGetValue(field, out int size) ? size : 0).Select(i =>
            Names.TryGetValue(field, out var names) && i < names.Length && names[i] != null ? names[i] : field + "[" + i + "]");

    /// <summary>
    /// Returns the object already made under this name, or makes one; every new object carries a
    /// CanvasGroup, which the fade-out in BuildGameScene needs, along with an Image and a Text.
    /// </summary>
    static GameObject Obj(string name)
    {
        if (named.TryGetValue(name, out var existing)) return existing;
        var created = named[name] = new GameObject(name);
        created.AddComponent<Image>();
        created.AddComponent<CanvasGroup>();
        created.AddComponent<Text>();
        return created;
    }
}
