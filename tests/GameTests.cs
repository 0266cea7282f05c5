/*
 * Drives the example through Host.Run as input lines would, then checks scene names, sprites,
 * velocities, health and component state read back through GameObject.Find and FindWithTag. xUnit
 * builds a new GameTests for every test, so the constructor's Host.Start resets the static Engine
 * state and opens the menu before each one. Expected values rest on the stub's fixed step of 0.02
 * s per frame and on a press reading as a new key-down only on the following frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Each test starts the example anew and plays it the way a player does, through its lines of input.
public class GameTests
{
    public GameTests() => Host.Start();

    static void Go(params string[] lines)
    {
        foreach (var line in lines) Host.Run(line);
    }

    /// <summary>
    /// C and the helpers built on it throw when no live object has the name, failing the test
    /// rather than returning null.
    /// </summary>
    static T C<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static string Sprite(string name) => C<SpriteRenderer>(name).sprite.name;
    static string Scene => SceneManager.GetActiveScene().name;
    static PlayerManager Picks => GameObject.FindWithTag("Manager").GetComponent<PlayerManager>();
    static Vector2 Velocity(string name) => C<Rigidbody2D>(name).velocity;
    static bool AreaOpen(int n) => C<CapsuleCollider2D>("BrazosJ" + n).enabled;

    [Fact]
    public void StartMakesOnePersistentManager()
    {
        // The manager prefab is not live, so this finds the copy in the scene, GameManager(Clone).
        var manager = GameObject.FindWithTag("Manager");
        Assert.Equal("menu", Scene);
        Assert.NotNull(manager.GetComponent<PlayerManager>());
        // Goes to the credits and back; the live manager must stay the same single object across
        // both loads.
        Go("click Menu Creditos", "frames 1", "click Menu opcion", "frames 1");
        Assert.Equal("menu", Scene);
        Assert.Single(Engine.Live(), g => g.tag == "Manager");
        Assert.Same(manager, GameObject.FindWithTag("Manager"));
    }

    [Fact]
    public void EachButtonStepsOnePartOfOnePlayer()
    {
        foreach (var button in new[] { "p1_head", "p1_torso", "p1_brazo", "p2_head", "p2_torso", "p2_brazo" })
            Go("click Partes change_" + button);
        Assert.Equal(new[] { "cabeza1", "torso1", "brazos1", "cabeza1", "torso1", "brazos1" },
            new[] { "VistaCabeza1", "VistaTorso1", "VistaBrazos1", "VistaCabeza2", "VistaTorso2", "VistaBrazos2" }.Select(Sprite));
    }

    [Fact]
    public void PartsWrapAndPlayersStayApart()
    {
        // Three clicks wrap player 1's head 0, 1, 2, 0; player 2's two clicks leave 2, untouched
        // by player 1's.
        Go("click Partes change_p1_head", "click Partes change_p1_head", "click Partes change_p1_head");
        Go("click Partes change_p2_head", "click Partes change_p2_head");
        Assert.Equal("cabeza0", Sprite("VistaCabeza1"));
        Assert.Equal("cabeza2", Sprite("VistaCabeza2"));
    }

    [Fact]
    public void StartingTheFightSavesThePicks()
    {
        Go("click Partes change_p1_head", "click Partes change_p2_brazo", "click Partes change_p2_brazo", "click Menu empezar");
        Assert.Equal("pelea", Scene);
        var p = Picks;
        // Order is head, torso, arms for player 1, then player 2: one head click gives 1, two arm
        // clicks give 2.
        Assert.Equal((1, 0, 0, 0, 0, 2), (p.cabezaPLayer1, p.torzoPLayer1, p.brazoPLayer1, p.cabezaPLayer2, p.torzoPLayer2, p.brazoPLayer2));
    }

    [Fact]
    public void OtherMenuButtons()
    {
        // opcion reaches the fight too, but the head pick is not saved, unlike empezar.
        Go("click Partes change_p1_head", "click Menu opcion");
        Assert.Equal("pelea", Scene);
        Assert.Equal(0, Picks.cabezaPLayer1);
        Host.Start();
        Go("click Menu Creditos");
        Assert.Equal("creditos", Scene);
        Go("click Menu Salir");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void FightersWearThePickedParts()
    {
        // Expected: player 1 head 1, torso 2 after two clicks, arms 0; player 2 arms 1, the rest
        // 0.
        Go("click Partes change_p1_head", "click Partes change_p1_torso", "click Partes change_p1_torso", "click Partes change_p2_brazo");
        Go("click Menu empezar", "frames 1");
        Assert.Equal(new[] { "cabeza1", "torso2", "brazos0", "cabeza0", "torso0", "brazos1" },
            new[] { "CabezaJ1", "TorsoJ1", "BrazosJ1", "CabezaJ2", "TorsoJ2", "BrazosJ2" }.Select(Sprite));
        Assert.Equal("cabeza1", C<cabeza1>("CabezaJ1").imagen.name);
        Assert.Equal("torso2", C<torzo>("TorsoJ1").imagen.name);
        Assert.Equal("brazos1", C<brazos1>("BrazosJ2").imagen.name);
    }

    [Fact]
    public void InstanciaSpawnsDressedCopiesOfTheFighters()
    {
        // Copy maps the clone's Brazos field to the clone's own arms child rather than the live
        // fighter's.
        Go("click Partes change_p1_brazo", "click Menu empezar", "frames 1", "click GameManager(Clone) instancia", "frames 1");
        var copy = GameObject.Find("Jugador1(Clone)");
        var brazos = copy.GetComponent<Combat2D>().Brazos;
        Assert.NotSame(GameObject.Find("BrazosJ1"), brazos);
        Assert.Same(copy.transform, brazos.transform.parent);
        Assert.Equal("brazos1", brazos.GetComponent<SpriteRenderer>().sprite.name);
        Assert.NotNull(GameObject.Find("Jugador2(Clone)"));
    }

    [Fact]
    public void InstanciaSpawnsNothingOutsideTheFight()
    {
        Go("click GameManager(Clone) instancia", "frames 1");
        Assert.Null(GameObject.Find("Jugador1(Clone)"));
    }

    [Fact]
    public void FightersMoveTurnAndStop()
    {
        Go("click Menu empezar", "press D", "frames 10");
        Assert.Equal(5, Velocity("Jugador1").x);
        Assert.True(GameObject.Find("Jugador1").transform.position.x > -3);
        Go("release D", "frames 1");
        Assert.Equal(1, Velocity("Jugador1").x, 3);
        Go("press A", "frames 1");
        Assert.Equal(-5, Velocity("Jugador1").x);
        Assert.Equal(180, GameObject.Find("Jugador1").transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void JumpsAirJumpAndFastFall()
    {
        Go("click Menu empezar", "press S", "frames 1", "release S");
        Assert.Equal(0, Velocity("Jugador1").y);
        float[] seen = new float[5];
        for (int i = 0; i < 5; i++)
        {
            Go(i % 2 == 0 ? "press W" : "press S", "frames 1", "release W", "release S");
            seen[i] = Velocity("Jugador1").y;
        }
        // W jumps (8), S falls fast (-8), a second W in the air jumps again, but the third W is
        // refused and the fall stays -8 until the ground is touched.
        Assert.Equal(new float[] { 8, -8, 8, -8, -8 }, seen);
        Go("touch Jugador1 Suelo", "press W", "frames 1");
        Assert.Equal(8, Velocity("Jugador1").y);
    }

    [Fact]
    public void HitTakesVidaAndPushesAway()
    {
        Go("click Menu empezar", "press F", "frames 1");
        Assert.True(AreaOpen(1));
        Go("touch BrazosJ1 Jugador2", "frames 1");
        // 10 damage from 100 leaves 90, and the push moves player 2 past its start at x 3.
        Assert.Equal(90, C<PersonajePropiedades>("Jugador2").vida);
        Assert.True(GameObject.Find("Jugador2").transform.position.x > 3);
    }

    [Fact]
    public void StunnedFighterNeitherMovesNorAttacks()
    {
        Go("click Menu empezar", "press F", "frames 1", "touch BrazosJ1 Jugador2", "press LeftArrow", "press K", "frames 1");
        // The push sets x velocity 50, and neither LeftArrow nor K acts while stunned.
        Assert.Equal(50, Velocity("Jugador2").x);
        Assert.False(AreaOpen(2));
        Go("release K", "frames 8", "touch BrazosJ1 Jugador2", "frames 20");
        // A second hit leaves 100 and the stun still holds 20 frames later; 9 frames more and the
        // held LeftArrow gives -5, so the stun ends between the 21st and 29th frame after that
        // hit.
        Assert.Equal(100, Velocity("Jugador2").x);
        Go("frames 9");
        Assert.Equal(-5, Velocity("Jugador2").x);
    }

    [Fact]
    public void SecondAttackWithinHalfASecondIsRefused()
    {
        // F reads down on frame 2 and the window is shut by frame 21; a press read on frame 22,
        // 0.4 s after the first, is refused, and one on frame 28, 0.52 s after, opens it.
        Go("click Menu empezar", "press F", "frames 1", "release F", "frames 19");
        Assert.False(AreaOpen(1));
        Go("press F", "frames 1", "release F");
        Assert.False(AreaOpen(1));
        Go("frames 5", "press F", "frames 1");
        Assert.True(AreaOpen(1));
    }

    [Fact]
    public void HitLandsOnlyWhileOpenAndOnPlayerTriggers()
    {
        // Four misses: touching before the attack, touching 11 frames after it when the window has
        // shut, against a body that is not a trigger, and against one no longer tagged Player.
        Go("click Menu empezar", "frames 1", "touch BrazosJ1 Jugador2", "press F", "frames 11", "touch BrazosJ1 Jugador2");
        Go("release F", "frames 20", "press F", "frames 1");
        var jugador2 = GameObject.Find("Jugador2");
        jugador2.GetComponent<Collider2D>().isTrigger = false;
        Go("touch BrazosJ1 Jugador2");
        jugador2.GetComponent<Collider2D>().isTrigger = true;
        jugador2.tag = "Untagged";
        Go("touch BrazosJ1 Jugador2");
        Assert.Equal(100, C<PersonajePropiedades>("Jugador2").vida);
    }

    [Fact]
    public void PushFollowsTheAttackersFacing()
    {
        Go("click Menu empezar", "press A", "frames 1", "release A", "press F", "frames 1", "touch BrazosJ1 Jugador2");
        Assert.Equal(-50, Velocity("Jugador2").x);
    }

    [Fact]
    public void ArmsAnimatorGetsTypeAndAttack()
    {
        Go("click Partes change_p1_brazo", "click Partes change_p1_brazo", "click Menu empezar", "press F", "frames 1");
        var animator = C<Animator>("BrazosJ1");
        // Two arm clicks give tipo_brazo 2 while player 2 stays 0; ataque_anim stays 1 through 10
        // frames and is back to 0 by frame 12.
        Assert.Equal((2, 1), (animator.GetInteger("tipo_brazo"), animator.GetInteger("ataque_anim")));
        Assert.Equal(0, C<Animator>("BrazosJ2").GetInteger("tipo_brazo"));
        Go("frames 9");
        Assert.Equal(1, animator.GetInteger("ataque_anim"));
        Go("frames 2");
        Assert.Equal(0, animator.GetInteger("ataque_anim"));
    }

    [Fact]
    public void CameraCentresAndZoomsButNotBelowItsMinimum()
    {
        Go("click Menu empezar", "frames 1");
        var camara = GameObject.Find("Camara");
        // The fighters stand 6 apart, so half the gap is 3, below the minimum size this expects,
        // 4.
        Assert.Equal(4, camara.GetComponent<Camera>().orthographicSize);
        Go("press RightArrow", "frames 60", "release RightArrow", "frames 40");
        float x1 = GameObject.Find("Jugador1").transform.position.x, x2 = GameObject.Find("Jugador2").transform.position.x;
        // RightArrow is player 2's key; after running right for 60 frames, size is about half the
        // gap and the camera sits near the midpoint.
        Assert.Equal((x2 - x1) / 2, camara.GetComponent<Camera>().orthographicSize, 1);
        Assert.Equal((x1 + x2) / 2, camara.transform.position.x, 0.5);
    }

    [Fact]
    public void BackgroundFollowsTheCameraByItsDivisors()
    {
        Go("click Menu empezar", "press RightArrow", "frames 30");
        var camara = GameObject.Find("Camara").transform.position;
        Assert.Equal(camara.x / 4, GameObject.Find("Fondo").transform.position.x);
    }

    [Fact]
    public void BackgroundInvertsAndAddsExtra()
    {
        Go("click Menu empezar");
        var fondo = C<MovimientoFondo>("Fondo");
        (fondo.inversoX, fondo.extraY) = (true, 1);
        Go("press RightArrow", "frames 30");
        var camara = GameObject.Find("Camara").transform.position;
        // inversoX flips the sign of x, and extraY adds 1 to y after the division.
        Assert.Equal(-camara.x / 4, fondo.transform.position.x);
        Assert.Equal(camara.y / 4 + 1, fondo.transform.position.y);
    }

    [Fact]
    public void MusicPlaysAgainAfterItsClipEnds()
    {
        Go("click Menu empezar", "frames 1");
        var musica = C<AudioSource>("Musica");
        Assert.Contains(musica.clip.name, new[] { "cancion1", "cancion2" });
        // For a 2 s clip this is 105 frames; time under 0.2 s then means a clip started again
        // within the last 10 frames.
        Go("frames " + (int)(musica.clip.length / .02f + 5));
        Assert.True(musica.isPlaying);
        Assert.True(musica.time < .2f);
    }
}
