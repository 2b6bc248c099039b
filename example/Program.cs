// The start: does the engine's part for the game's scripts. It opens the loading scene, builds each
// scene that loads, runs the frames, and reads commands from standard input, one a line, the way a
// button calls a method: "Class.member [arguments]" on the scene's script of that class, or on a
// static member of a stand-in, or, where no class has that name, on the scene object of that name.
// After each command it runs frames until nothing is pending and prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static readonly Dictionary<GameObject, string[]> shown = new Dictionary<GameObject, string[]>();

    public static void Main()
    {
        GameScene.Open();
        SceneManager.sceneLoaded += scene =>
        {
            Console.WriteLine("scene: " + scene.name);
            foreach (var o in Engine.Objects.Where(o => !shown.ContainsKey(o))) shown[o] = State(o, null);
        };
        foreach (var o in Engine.Objects) shown[o] = State(o, null);
        Run();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try
            {
                object result = Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                if (result != null) Console.WriteLine("=> " + result);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e is TargetInvocationException t ? t.InnerException : e).Message);
            }
            Run();
        }
        PlayerPrefs.Save();   // as the engine saves on quitting
    }

    static void Run()
    {
        int frames = 0;
        do { Engine.Frame(); PrintChanges(); } while (Engine.Pending && ++frames < 5000);
    }

    static void PrintChanges()
    {
        var objects = Engine.Objects.ToList();
        foreach (var o in objects)
        {
            var before = shown.TryGetValue(o, out var b) ? b : null;
            var now = shown[o] = State(o, before);
            for (int i = 0; before != null && i < now.Length; i++)
                if (now[i] != before[i]) Console.WriteLine(o.name + ": " + now[i]);
        }
        foreach (var gone in shown.Keys.Except(objects).ToList()) shown.Remove(gone);
    }

    // What the object shows; an alpha part keeps its last value while a fade runs.
    static string[] State(GameObject o, string[] before)
    {
        var group = o.GetComponent<CanvasGroup>();
        var image = o.GetComponent<Image>();
        string alpha = group == null ? "" : group.alpha >= 1f ? "faded in" : group.alpha <= 0f ? "faded out" : before?[1] ?? "fading";
        return new[] {
            o.activeSelf ? "shown" : "hidden", alpha,
            image == null ? "" : "sprite " + (image.sprite == null ? "none" : image.sprite.name),
            image == null ? "" : "opacity " + image.color.a.ToString("0.##", CultureInfo.InvariantCulture),
            o.GetComponent<Text>() is Text text ? "text \"" + text.text + "\"" : "",
            o.GetComponent<Slider>() is Slider slider ? "value " + slider.value.ToString("0.##", CultureInfo.InvariantCulture) : "",
            "turned to " + o.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture) + " degrees" };
    }

    static object Command(string[] words)
    {
        int dot = words[0].LastIndexOf('.');
        if (dot < 1) throw new ArgumentException("type Class.member [arguments]");
        string className = words[0].Substring(0, dot), member = words[0].Substring(dot + 1);
        string[] args = words.Skip(1).ToArray();
        var types = new[] { typeof(GameManager).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes()).ToArray();
        const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance;
        var type = types.FirstOrDefault(t => t.Name == className);
        // Not a class: the scene object of that name, through its component that has the member.
        var named = type != null ? null
            : Engine.Objects.FirstOrDefault(o => o.name == className) ?? throw new ArgumentException("no class " + className);
        var component = named == null ? null : types.Where(t => typeof(Component).IsAssignableFrom(t) && t.GetMember(member, flags).Length > 0)
            .Select(t => named.GetComponent(t)).FirstOrDefault(c => (object)c != null)
            ?? throw new ArgumentException(className + " has no " + member);
        type ??= component.GetType();
        object Target(bool isStatic) => isStatic ? null : component
            ?? UnityEngine.Object.FindObjectOfType(type) ?? throw new InvalidOperationException("no " + className + " in the scene");

        var method = type.GetMethods(flags).FirstOrDefault(m => m.Name == member && m.GetParameters().Length == args.Length);
        if (method != null)
        {
            var parameters = method.GetParameters();
            return method.Invoke(Target(method.IsStatic), args.Select((a, i) => Convert(a, parameters[i].ParameterType)).ToArray());
        }
        var property = type.GetProperty(member, flags);
        var field = type.GetField(member, flags);
        if (args.Length > 1 || property == null && field == null)
            throw new ArgumentException(className + " has no " + member + " with " + args.Length + " argument(s)");
        if (property != null)
        {
            object target = Target(property.GetMethod.IsStatic);
            if (args.Length == 1) property.SetValue(target, Convert(args[0], property.PropertyType));
            return property.GetValue(target);
        }
        object owner = Target(field.IsStatic);
        if (args.Length == 1) field.SetValue(owner, Convert(args[0], field.FieldType));
        return field.GetValue(owner);
    }

    static object Convert(string text, Type type) =>
        type.IsEnum ? Enum.Parse(type, text, true) : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
}
