// The host's part: builds the title menu and the easy stage from the scripts in src/, as their
// scenes would hold them, and plays them with scripted input on the engine stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Shared by the scene builders and the per-frame steps: Menu and Easy fill these in when their
    /// scene loads, and AtMenu, Play and Contacts read them on later frames.
    /// </summary>
    static GameObject normalCover, clearText, player, turret, castle, chaser, clearCanvas;
    static SceneChange start;
    static Exit exit;
    static E_ClearCount clear;
    static Text ammo, playerHP, castleHP, timer;
    static Slider turretHP;
    static float stageStart;
    static int printed;
    static bool chaserTouching, menuFresh;
    /// <summary>
    /// AttackBullets that have already reached the castle; HashSet.Add returns false for one
    /// already in it, so each bullet costs the castle at most one touch while it stays within
    /// reach.
    /// </summary>
    static readonly HashSet<GameObject> hit = new HashSet<GameObject>();
    /// <summary>
    /// Seconds after the stage starts at which a status line is printed; printed indexes the next
    /// entry, so each prints once, on the first frame at or past it.
    /// </summary>
    static readonly float[] printAt = { 3, 6, 9, 12, 60, 120 };

    static void Main()
    {
        // Both scenes must be registered before LoadScene, since Load builds only a scene it finds
        // registered.
        Host.Register("Menu", Menu);
        Host.Register("Easy", Easy);
        SceneManager.LoadScene("Menu");
        // Each pass sets the input for the current scene, runs one engine frame so the behaviours
        // see that input, and then, only in Easy, delivers contacts from the positions that frame
        // produced.
        while (!Host.Quit)
        {
            if (Host.Scene == "Menu") AtMenu();
            else Play();
            Host.Frame();
            if (Host.Scene == "Easy") Contacts();
        }
        Console.WriteLine("Exit pressed: the game has quit.");
    }

    static void Menu()
    {
        // AtMenu skips the first pass after a menu load, so the menu's behaviours get their Start
        // in Host.Frame before the lock state is read.
        menuFresh = true;
        var unlock = new GameObject("Menu").AddComponent<NormalPlayer>();
        unlock.normalCover = normalCover = new GameObject("NormalCover");
        unlock.clearText = clearText = new GameObject("EasyClearText");
        start = new GameObject("StartButton").AddComponent<SceneChange>();
        Host.Set(start, "_name", "Easy");
        exit = new GameObject("ExitButton").AddComponent<Exit>();
    }

    static void AtMenu()
    {
        if (menuFresh)
        {
            menuFresh = false;
            return;
        }
        // Normal counts as unlocked only when the cover is hidden and the clear text shown; then
        // Exit is clicked, otherwise Start is clicked.
        bool unlocked = !normalCover.activeSelf && clearText.activeSelf;
        Console.WriteLine($"Menu: Normal is {(unlocked ? "unlocked, and the easy clear text shows" : "locked")}.");
        if (unlocked) exit.OnClick();
        else start.Onclick();
    }

    static void Easy()
    {
        // Time.time is not reset by a scene load, so Play measures stage time from this value.
        stageStart = Time.time;
        GameObject gameOver = new GameObject("GameOverCanvas");
        var cursor = new GameObject("Cursor").AddComponent<CursorController>();

        player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody>();
        player.AddComponent<PlayerMove>().target = cursor.transform;
        // A prefab stays outside the scene: it gets no messages, and no Find sees it, so only
        // copies made from it take part.
        GameObject shot = Host.Prefab("PlayerBullet");
        // The Player tag lets Contacts find the fired copies with the same tag query as the
        // player; Contacts then leaves out the player itself.
        shot.tag = "Player";
        shot.AddComponent<Rigidbody>();
        shot.AddComponent<C_PlayerBullet>();
        var gun = player.AddComponent<PlayerBullet>();
        (gun.Bullet, gun.muzzle, gun.maxZandan) = (shot, player.transform, 10);
        (gun.ReloadText, gun.ReloadText1, gun.Zandan) = (new GameObject("ReloadText"), Hud("ReloadTime"), ammo = Hud("Ammo"));
        var health = player.AddComponent<PlayerHP>();
        (health.HPText, health.GameOverCanvas) = (playerHP = Hud("PlayerHP"), gameOver);

        // Above the player, looking down with a slight tilt, so the cursor lies on the ground.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<MainCameraMove>();
        camera.transform.position = new Vector3(0, 10, 0);
        // The 0.01 keeps the view off exactly straight down, so Cross(up, forward) in LookRotation
        // is not zero. Screen up then points toward +z, where the turret (z 25) and castle (z 45)
        // stand.
        camera.transform.rotation = Quaternion.LookRotation(new Vector3(0, -1, 0.01f));

        turret = new GameObject("Turret") { tag = "Enemy" };
        turret.transform.position = new Vector3(0, 0, 25);
        GameObject attack = Host.Prefab("AttackBullet");
        attack.tag = "AttackBullet";
        attack.AddComponent<Rigidbody>();
        attack.AddComponent<BulletScript>();
        var fire = turret.AddComponent<EnemyBullet>();
        (fire.Bullet, fire.muzzle) = (attack, turret.transform);
        var bar = turret.AddComponent<SpeedBulletEnemyHP>();
        (bar.speedBulletEnemyHP, bar.text) = (turretHP = new GameObject("TurretBar").AddComponent<Slider>(), Hud("TurretHP"));

        castle = new GameObject("Castle");
        castle.transform.position = new Vector3(0, 0, 45);
        var wall = castle.AddComponent<CastleHP>();
        (wall.CastleHPText, wall.GameOverCanvas) = (castleHP = Hud("CastleHP"), gameOver);

        chaser = new GameObject("Chaser") { tag = "Enemy" };
        chaser.transform.position = new Vector3(12, 0, 8);
        chaser.AddComponent<C_EnemyMoveB>();

        timer = Hud("Timer");
        clearCanvas = new GameObject("GameClearCanvas");
        timer.gameObject.AddComponent<Timer>().GameClearCanvas = clearCanvas;
        clear = new GameObject("ClearButton").AddComponent<E_ClearCount>();
        Host.Set(clear, "_name", "Menu");

        var countDown = new GameObject("CountDownCanvas").AddComponent<CountDown>();
        (countDown.CountDownCanvas, countDown.countText) = (countDown.gameObject, Hud("CountDownText"));
        new GameObject("Pause").AddComponent<Pause>().PauseCanvas = new GameObject("PauseCanvas");
    }

    /// <summary>
    /// Makes a new scene object that holds only a Text, for the labels that Play prints.
    /// </summary>
    static Text Hud(string name) => new GameObject(name).AddComponent<Text>();

    // Waits out the countdown, walks toward the turret while aiming at it and clicking, then
    // holds the ground until the timer runs out.
    static void Play()
    {
        float t = Time.time - stageStart;
        // Once the clear canvas shows, no more input is scripted; the clear button is pressed, and
        // the method returns.
        if (clearCanvas.activeSelf)
        {
            Console.WriteLine($"{t,5:F0} s  the stage is clear ({timer.text} left); the clear button is pressed.");
            clear.Onclick();
            return;
        }
        // The player walks forward only between 3 s and 6 s, after the countdown.
        Input.SetAxis("Vertical", t > 3 && t < 6 ? 1 : 0);
        // Mouse at the horizontal centre and 972 of 1080 pixels up; with the camera set as in
        // Easy, that spot lies ahead of the player toward +z.
        Input.mousePosition = new Vector3(Camera.ScreenWidth / 2, Camera.ScreenHeight * 0.9f, 0);
        // Held on alternate quarter seconds from 3 s to 12 s. At t = 3.1, (int)12.4 = 12 is even,
        // so the button is held; at t = 3.3, 13 is odd, so it is released. Each new hold counts as
        // a fresh press, giving two presses a second.
        Input.SetMouseButton(0, t > 3 && t < 12 && (int)(t * 4) % 2 == 0);
        if (printed < printAt.Length && t >= printAt[printed])
        {
            printed++;
            // A destroyed turret compares equal to null, so once it is swept the line says
            // destroyed and no longer reads the slider.
            string turretState = turret == null ? "destroyed" : $"{turretHP.value}";
            Console.WriteLine($"{t,5:F0} s  {ammo.text}  {playerHP.text}  {castleHP.text}  turret {turretState}  timer {timer.text}");
        }
    }

    // There is no collision detection: what comes within reach of its target touches it, once.
    static void Contacts()
    {
        // Each player bullet within 1.5 of a standing turret touches it; the turret check comes
        // first because, once destroyed, the turret has no live position to measure.
        foreach (GameObject bullet in GameObject.FindGameObjectsWithTag("Player").Where(g => g != player))
            if (turret != null && Near(bullet, turret, 1.5f)) Host.Touch(bullet, turret);
        foreach (GameObject bullet in GameObject.FindGameObjectsWithTag("AttackBullet"))
        {
            // The player is checked first; only a bullet out of the player's reach can touch the
            // castle.
            if (Near(bullet, player, 1)) Host.Touch(bullet, player);
            else if (Near(bullet, castle, 1.5f) && hit.Add(bullet)) Host.Touch(bullet, castle);
        }
        // The chaser touches only on the frame it first comes within 1 of the player; to touch
        // again it must first move out of reach.
        bool touching = Near(chaser, player, 1);
        if (touching && !chaserTouching) Host.Touch(chaser, player);
        chaserTouching = touching;
    }

    /// <summary>
    /// Straight-line distance in three dimensions, strictly below reach.
    /// </summary>
    static bool Near(GameObject a, GameObject b, float reach) =>
        (a.transform.position - b.transform.position).magnitude < reach;
}
