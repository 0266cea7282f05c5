// The example plays Unity's part: it builds in code what the editor's scenes and prefabs would hold, with
// blank placeholder art, and turns lines of standard input into clicks, keys, contacts and frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// <summary>
    /// Key sets per player, indexed by player number minus one; each row is in the order Fighter
    /// reads it: up, down, left, right, then ataque1, ataque2, block and agarre.
    /// </summary>
    static readonly KeyCode[][] keys =
    {
        new[] { KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D, KeyCode.F, KeyCode.G, KeyCode.H, KeyCode.J },
        new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.K, KeyCode.L, KeyCode.O, KeyCode.P },
    };

    static void Main()
    {
        Start();
        // Lines run until input ends or a script calls Application.Quit, which sets Engine.quit;
        // quit is checked before each read, so it stops the loop without waiting for another line.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Run(line);
    }

    /// <summary>A new start: the prefabs and scenes are made and the menu opens.</summary>
    public static void Start()
    {
        // Reset comes first so that calling Start again, as the tests do, drops every object, key
        // and frame count from the last run before new ones are made.
        Engine.Reset();
        // Three arrays of three blank sprites, heads, torsos and arms in that order, named by part
        // and index, so parts[1][2] is torso2.
        var parts = new[] { "cabeza", "torso", "brazos" }
            .Select(p => Enumerable.Range(0, 3).Select(i => new Sprite(p + i)).ToArray()).ToArray();

        // The manager and both fighters become prefabs, taken out of the scene with all their
        // children, so their scripts get no messages and only Instantiate copies of them act.
        var manager = Engine.Prefab(new GameObject("GameManager") { tag = "Manager" });
        var gm = manager.AddComponent<GameManager>();
        gm.player1 = Engine.Prefab(Fighter(1, out _));
        gm.player2 = Engine.Prefab(Fighter(2, out _));
        var pm = manager.AddComponent<PlayerManager>();
        (pm.I_cabezas, pm.I_torzos, pm.I_brazos) = (parts[0], parts[1], parts[2]);

        // Each scene is a builder run by LoadScene after the old scene's objects, except kept
        // ones, are ended, so every load makes its objects anew.
        Engine.scenes["menu"] = () =>
        {
            Obj("Loader").AddComponent<Loader>().gameManager = manager;
            var partes = Obj("Partes").AddComponent<custom>();
            (partes.cabeza_seleccion, partes.torso_seleccion, partes.brazos_seleccion) = (parts[0], parts[1], parts[2]);
            // Vistas(n) makes the preview renderers VistaCabezaN, VistaTorsoN and VistaBrazosN,
            // each starting on sprite 0 of its part.
            SpriteRenderer[] Vistas(int n) => new[] { "Cabeza", "Torso", "Brazos" }.Select((p, i) =>
            {
                var r = Obj("Vista" + p + n).AddComponent<SpriteRenderer>();
                r.sprite = parts[i][0];
                return r;
            }).ToArray();
            (partes.partesjugador1, partes.partesjugador2) = (Vistas(1), Vistas(2));
            var menu = Obj("Menu").AddComponent<Menu>();
            (menu.Scene_deseada, menu.Scene_crditos, menu.a) = ("pelea", "creditos", partes);
        };
        Engine.scenes["pelea"] = () =>
        {
            Obj("Loader").AddComponent<Loader>().gameManager = manager;
            // Unlike the prefab fighters, these are live, and their head, torso and arm renderers
            // reach the nada script through the out arguments.
            var j1 = Fighter(1, out var partes1);
            var j2 = Fighter(2, out var partes2);
            var apariencia = Obj("Apariencia").AddComponent<nada>();
            (apariencia.partesjugador1, apariencia.partesjugador2) = (partes1, partes2);
            var camara = Obj("Camara");
            camara.AddComponent<Camera>();
            var follow = camara.AddComponent<CameraFollow>();
            (follow.personaje1, follow.personaje2) = (j1.transform, j2.transform);
            var fondo = Obj("Fondo").AddComponent<MovimientoFondo>();
            (fondo.target, fondo.divx, fondo.divy) = (camara.transform, 4, 4);
            var musica = Obj("Musica");
            musica.AddComponent<AudioSource>();
            musica.AddComponent<MusicPlayer>().canciones = new[] { new AudioClip("cancion1", 2), new AudioClip("cancion2", 3) };
            Obj("Suelo", 0, "Ground").AddComponent<Collider2D>().isTrigger = true;
        };
        Engine.scenes["creditos"] = () => Obj("Menu").AddComponent<Menu>().Scene_deseada = "menu";

        SceneManager.LoadScene("menu");
        Engine.Frame();
    }

    /// <summary>
    /// y is always 0, and the parent is only recorded, so a child keeps its own position rather
    /// than following its parent.
    /// </summary>
    static GameObject Obj(string name, float x = 0, string tag = null, GameObject parent = null)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector2(x, 0);
        g.transform.parent = parent?.transform;
        return g;
    }

    /// <summary>A fighter with its arms and parts; partes are the renderers of its head, torso and arms.</summary>
    static GameObject Fighter(int n, out SpriteRenderer[] partes)
    {
        var k = keys[n - 1];
        // Player 1 starts at x -3 and player 2 at x 3; each child is placed at the same x, since
        // positions are not derived from the parent.
        float x = n == 1 ? -3 : 3;
        var f = Obj("Jugador" + n, x, "Player");
        f.AddComponent<Rigidbody2D>();
        f.AddComponent<Collider2D>().isTrigger = true;
        f.AddComponent<PersonajePropiedades>();
        var m = f.AddComponent<Movimiento2D>();
        (m.up, m.down, m.left, m.right, m.velocidad, m.velocidadBrinco) = (k[0], k[1], k[2], k[3], 5, 8);
        var c = f.AddComponent<Combat2D>();
        (c.ataque1, c.ataque2, c.block, c.agarre) = (k[4], k[5], k[6], k[7]);

        // The arms object is at once the attack area, the arm part and the animation listener; its
        // capsule starts disabled, and the tests read it as the open attack window.
        var brazos = c.Brazos = Obj("BrazosJ" + n, x, null, f);
        var area = brazos.AddComponent<CapsuleCollider2D>();
        (area.isTrigger, area.enabled) = (true, false);
        brazos.AddComponent<Attack>().dano = 10;
        var escucha = brazos.AddComponent<BrazosEscucha>();
        (escucha.personaje, escucha.animator) = (f, brazos.AddComponent<Animator>());

        // The Player object is tagged PlayerN; imgenes and the out partes are one array, ordered
        // head, torso, arms like the PlayerManager sprite arrays.
        var player = Obj("PartesJ" + n, x, "Player" + n, f).AddComponent<Player>();
        player.jugador = n;
        partes = player.imgenes = new[]
        {
            Part<cabeza1>(Obj("CabezaJ" + n, x, null, f)), Part<torzo>(Obj("TorsoJ" + n, x, null, f)), Part<brazos1>(brazos),
        };
        return f;
    }

    static SpriteRenderer Part<T>(GameObject g) where T : Component
    {
        var r = g.AddComponent<SpriteRenderer>();
        g.AddComponent<T>();
        return r;
    }

    /// <summary>One line of input: click OBJECT METHOD, press KEY, release KEY, touch OBJECT OBJECT or frames N.</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces do no harm, and a blank line gives no
        // words and falls to the unknown-command case.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing name throws, as does a missing word (index out of range); the catch below
        // prints either message and the line is skipped.
        GameObject Named(int i) => GameObject.Find(w[i]) ?? throw new ArgumentException("no live object named " + w[i]);
        try
        {
            switch (w.Length > 0 ? w[0] : "")
            {
                case "click":
                    // Scripts are tried in the order they were added and Any stops at the first
                    // that has the method, so only one gets the call; a method that throws still
                    // counts as found.
                    if (!Named(1).GetComponents<MonoBehaviour>().Any(s => Engine.Send(s, w[2])))
                        Console.WriteLine("no method " + w[2] + " on " + w[1]);
                    break;
                case "press":
                    // An unknown key name throws in Enum.Parse; a pressed key reads as GetKeyDown
                    // only on the next frame, so a frames command must follow.
                    Engine.Press(Enum.Parse<KeyCode>(w[1]));
                    break;
                case "release":
                    Engine.Release(Enum.Parse<KeyCode>(w[1]));
                    break;
                case "touch":
                    Engine.Touch(Named(1), Named(2));
                    break;
                case "frames":
                    for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
        }
    }

    static void Show()
    {
        // At most two decimals and always a dot as separator, whatever the machine's culture, so
        // 2.5f prints 2.5 and -3f prints -3.
        static string N(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (var g in Engine.Live())
        {
            var t = g.transform;
            var s = g.name + " " + N(t.position.x) + "," + N(t.position.y);
            if (t.rotation.eulerAngles.y != 0) s += " rot=" + N(t.rotation.eulerAngles.y);
            if (g.GetComponent<SpriteRenderer>()?.sprite is { } sprite) s += " sprite=" + sprite.name;
            if (g.GetComponent<PersonajePropiedades>() is { } p) s += " vida=" + N(p.vida);
            if (g.GetComponent<Camera>() is { } c) s += " size=" + N(c.orthographicSize);
            if (g.GetComponent<AudioSource>() is { clip: { } clip } a) s += " clip=" + clip.name + " time=" + N(a.time);
            if (g.GetComponent<Animator>() is { } an)
                s += " tipo_brazo=" + an.GetInteger("tipo_brazo") + " ataque_anim=" + an.GetInteger("ataque_anim");
            Console.WriteLine(s);
        }
    }
}
