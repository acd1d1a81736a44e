// What the Unity editor does for a scene: objects, their components, UI pieces and blank placeholder art.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Kit
{
    /// <summary>
    /// Creates the object under the parent when one is given, otherwise at the scene root, and sets
    /// its active state right away, so passing false gives an object that starts hidden.
    /// </summary>
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The new object holds just this one component, and the caller reaches the object itself
    /// through the returned component's gameObject.
    /// </summary>
    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// The sprite is placeholder art named after the object, so Img("Key", ...) gets art called
    /// "Key"; callers that want other art replace the sprite afterwards.
    /// </summary>
    public static Image Img(string name, Transform parent, bool active = true)
    {
        Image image = Add<Image>(name, parent, active);
        image.sprite = Art(name);
        return image;
    }

    /// <summary>
    /// The Button sits on an Img object, so every button also has an image whose art carries the
    /// button's name.
    /// </summary>
    public static Button Btn(string name, Transform parent, UnityAction onClick, bool active = true)
    {
        Button button = Img(name, parent, active).gameObject.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    public static Sprite Art(string name)
    {
        return new Sprite(name);
    }

    /// <summary>
    /// Art names get the index appended, so Arts("LassiPouring", 3) gives LassiPouring0,
    /// LassiPouring1 and LassiPouring2.
    /// </summary>
    public static Sprite[] Arts(string name, int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++) sprites[i] = Art(name + i);
        return sprites;
    }

    // Every Sprite, AudioClip and array of them that the scene left empty gets blank placeholders.
    public static T Blank<T>(T component, int arrayLength = 3) where T : Component
    {
        foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            // Only public fields and those marked SerializeField are filled, the same fields the
            // Unity inspector would show.
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
            object value = f.GetValue(component);
            // A field the scene already set is left alone, and each placeholder takes the field's
            // name; for arrays, both null and zero-length count as unset and get arrayLength
            // entries, so Blank(sound, 4) gives a field x the clips x0 to x3.
            if (f.FieldType == typeof(Sprite) && value == null) f.SetValue(component, Art(f.Name));
            else if (f.FieldType == typeof(AudioClip) && value == null) f.SetValue(component, new AudioClip(f.Name));
            else if (f.FieldType == typeof(Sprite[]) && (value == null || ((Array)value).Length == 0)) f.SetValue(component, Arts(f.Name, arrayLength));
            else if (f.FieldType == typeof(AudioClip[]) && (value == null || ((Array)value).Length == 0))
            {
                var clips = new AudioClip[arrayLength];
                for (int i = 0; i < arrayLength; i++) clips[i] = new AudioClip(f.Name + i);
                f.SetValue(component, clips);
            }
        }
        // Returning the component lets the call wrap Kit.Add directly, as the Boot scene does.
        return component;
    }
}
