// Host in Unity's place: builds the scene, runs frames, hands on input, contacts and buttons.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds a test scene, calls Start on its objects, then runs Update frames and pointer or
/// GameController commands given as text lines, replying with each object's state.
/// </summary>
public static class Scene
{
    static GameController gc;
    static T Add<T>(string tag, params Type[] more) => new GameObject(tag, [typeof(T), .. more]).GetComponent<T>();
    static void Set(object c, string field, object value) => c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, value);
    static void Send(string method) => GameObject.live.ToList().ForEach(g => g.SendMessage(method));

    public static GameController Load()
    {
        GameObject.live.Clear();
        Add<Camera>("MainCamera");
        var player = Add<Player>("Player", typeof(SpriteRenderer), typeof(Collider2D));
        Set(player, "lerpSpeed", 5f);
        Set(player, "particleTrail", Add<ParticleSystem>("Trail", typeof(Trail)));
        var explosion = Add<ParticleSystem>("Explosion").gameObject;
        Component.Destroy(explosion);
        foreach (var x in new[] { -4, 4 })
        {
            var enemy = Add<Enemy>("Enemy", typeof(SpriteRenderer), typeof(Collider2D));
            enemy.transform.position = new(x, 0, 0);
            enemy.explosionPrefab = explosion;
        }
        gc = Add<GameController>("GameController", typeof(Animator));
        gc.anim = gc.GetComponent<Animator>();
        foreach (var field in new[] { "highscoreText", "infoText", "scoreText" })
            Set(gc, field, Add<TMPro.TMP_Text>("GUI_Color"));
        Add<UnityEngine.UI.Image>("GUI_Color");
        Send("Start");
        return gc;
    }

    public static void Frame()
    {
        Send("Update");
        // Unity sends OnTriggerEnter2D once, when an overlap begins; here it goes every frame,
        // both ways, between any two collider objects closer than 0.5.
        var colliders = GameObject.live.Where(g => g.GetComponent<Collider2D>()).ToList();
        foreach (var a in colliders)
            foreach (var b in colliders)
                if (a != b && System.Numerics.Vector3.Distance(a.transform.position, b.transform.position) < 0.5f)
                    a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
    }

    public static string Command(string line)
    {
        var w = line.Split(' ');
        if (w[0] == "mouse" || w[0] == "touch")
        {
            Input.mouse = w[0] == "mouse";
            Input.mousePosition = new(float.Parse(w[1]), float.Parse(w[2]), 0);
            Input.touches = Input.mouse ? [] : [new(Input.mousePosition)];
            for (int i = int.Parse(w[3]); i > 0; i--) Frame();
        }
        else typeof(GameController).GetMethod(w[0], Type.EmptyTypes)?.Invoke(gc, null);
        var state = GameObject.live.Select(g => g.GetComponent<TMPro.TMP_Text>() is { } t ? $"'{t.text}'" : g.tag + g.transform.position);
        return $"{string.Join(" ", state)} {string.Join(" ", gc.anim.parameters)} isMuted={gc.isMuted}";
    }

    static void Main()
    {
        Load();
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Command(line));
    }
}
