using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : Stage
{
    // Raw axes move the player relative to the camera, which keeps its offset, orbits with
    // the right button and tilts with space; the player faces the cursor under the mouse.
    [Fact]
    public void PlayerMovesWithTheCameraAndFacesTheCursor()
    {
        GameObject camera = Thing("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<MainCameraMove>();
        camera.transform.position = new Vector3(-10, 10, 0);
        camera.transform.rotation = Quaternion.LookRotation(new Vector3(1, -1, 0));
        var cursor = Thing("Cursor").AddComponent<CursorController>();
        GameObject player = Thing("Player", "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<PlayerMove>().target = cursor.transform;
        var watcher = Thing("Watcher").AddComponent<LookAt>();
        watcher.traget = player.transform;
        watcher.transform.position = new Vector3(0, 0, -5);
        Assert.False(Cursor.visible);

        Input.SetAxis("Vertical", 1);
        Input.mousePosition = new Vector3(1500, 800, 0);
        Host.Run(1);
        Input.SetAxis("Vertical", 0);
        Host.Frame();
        // The camera faces +x, so forward is +x; the first frame had no input yet.
        Close(new Vector3(60 * 2.5f * Host.Step, 0, 0), player.transform.position);
        Close(new Vector3(-10, 10, 0), camera.transform.position - player.transform.position);
        Close(camera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(1500, 800, 10)), cursor.transform.position);
        Close((cursor.transform.position - player.transform.position).normalized, player.transform.forward);
        Close((player.transform.position - watcher.transform.position).normalized, watcher.transform.forward);

        Input.SetMouseButton(1, true);
        Input.SetAxis("Mouse X", 1);
        Host.Run(0.5f);
        Input.SetMouseButton(1, false);
        Close(Quaternion.AngleAxis(100, Vector3.up) * new Vector3(-10, 10, 0), camera.transform.position - player.transform.position);

        Quaternion before = camera.transform.rotation;
        Input.SetKey(KeyCode.Space, true);
        Input.SetAxis("Mouse Y", 1);
        Host.Run(10 * Host.Step);
        Close(before * Quaternion.Euler(-20, 0, 0) * Vector3.forward, camera.transform.forward);
    }

    // A click fires from the muzzle along the gun's forward; the magazine empties, reloads
    // and refills; a player bullet vanishes on its first contact.
    [Fact]
    public void PlayerGunFiresReloadsAndBulletsVanish()
    {
        var gun = Gun<PlayerBullet>();
        gun.Bullet.AddComponent<C_PlayerBullet>();
        gun.transform.rotation = Quaternion.LookRotation(Vector3.right);
        gun.muzzle = Thing("Muzzle").transform;
        gun.muzzle.position = new Vector3(1, 2, 3);
        gun.maxZandan = 2;

        Click();
        GameObject shot = GameObject.FindGameObjectWithTag("PlayerBullet");
        Assert.Equal(new Vector3(1, 2, 3), shot.transform.position);
        Assert.Equal(Vector3.right * (1000f * Host.Step), shot.GetComponent<Rigidbody>().velocity);
        Host.Frame();
        Assert.Equal("残り弾数　1", gun.Zandan.text);
        Assert.False(gun.ReloadText.activeSelf);

        Click();
        Host.Frame();
        Assert.Equal("残り弾数　0", gun.Zandan.text);
        Assert.Equal(Color.red, gun.Zandan.color);
        Assert.True(gun.ReloadText.activeSelf);
        Click();
        Assert.Equal(2, Copies("PlayerBullet"));

        Host.Run(2);
        Assert.Equal("残り弾数　2", gun.Zandan.text);
        Assert.Equal(Color.green, gun.Zandan.color);
        Assert.False(gun.ReloadText.activeSelf);

        Host.Touch(shot, Thing("Wall"));
        GameObject other = Thing("OtherBullet");
        other.AddComponent<PlayerBulletX>();
        Host.Touch(other, Thing("Wall"));
        Assert.True(shot == null && other == null);
    }

    // The ten-round gun refills exactly reload seconds after running dry, and its text goes red
    // while empty.
    [Fact]
    public void MagazineRefillsAfterTheReloadTime()
    {
        var gun = Gun<M_PlayerController>();
        for (int i = 0; i < 11; i++) Click();
        Host.Frame();
        Assert.Equal(10, Copies("PlayerBullet"));
        Assert.Equal("残り弾数　0", gun.Zandan.text);
        Assert.Equal(Color.red, gun.Zandan.color);
        Assert.True(gun.ReloadText.activeSelf);
        Host.Run(1.9f);
        Assert.Equal("残り弾数　0", gun.Zandan.text);
        Host.Run(0.2f);
        Assert.Equal("残り弾数　10", gun.Zandan.text);
        Assert.Equal(Color.green, gun.Zandan.color);
    }

    // Ex fires automatically every 0.1 s only while both Left Shift and the button are held.
    [Fact]
    public void ExAutoFireNeedsShiftAndTheButton()
    {
        Time.timeScale = 0;
        var gun = Gun<Ex_PlayerController>();
        Input.SetKey(KeyCode.LeftShift, true);
        Host.Run(0.5f);
        Assert.Equal(0, Copies("PlayerBullet"));
        Assert.False(gun.ReloadText.activeSelf);

        Input.SetMouseButton(0, true);
        Host.Run(1);
        // The press itself also fires once.
        Assert.InRange(Copies("PlayerBullet"), 10, 12);
        int fired = Copies("PlayerBullet");
        Input.SetKey(KeyCode.LeftShift, false);
        Host.Run(0.5f);
        Assert.Equal(fired, Copies("PlayerBullet"));
        Assert.Equal($"残り弾数　{50 - fired}", gun.Zandan.text);
    }

    // The lock-on enemy fires bursts 0.2 s apart and, after its reload, a full magazine again.
    [Fact]
    public void LockOnEnemyFiresBurstsAndReloadsItsMagazine()
    {
        Thing("Player", "Player").transform.position = new Vector3(0, 0, 100);
        var enemy = Thing("LockOnEnemy").AddComponent<C_LockOnEnemyMove>();
        enemy.Bullet = BulletPrefab("EnemyBullet");
        enemy.Point = enemy.transform;

        Host.Run(0.15f);
        Assert.Equal(1, Copies("EnemyBullet"));
        Assert.Equal(new Vector3(0, 0, 500f * Host.Step), GameObject.FindGameObjectWithTag("EnemyBullet").GetComponent<Rigidbody>().velocity);
        Host.Run(0.1f);
        Assert.Equal(2, Copies("EnemyBullet"));
        Host.Run(6.75f);
        Assert.Equal(30, Copies("EnemyBullet"));
        // 3 s of reload, then a magazine of maxZandan (30), then the next reload.
        Host.Run(11);
        Assert.Equal(60, Copies("EnemyBullet"));
        Assert.True(enemy.transform.position.z > 50);
    }

    // Turrets fire at once and then every reload; the boss only after each reload; the booster
    // pack spawns at its point at once and then every Reload.
    [Fact]
    public void EnemyGunsKeepTheirReloadTimes()
    {
        var turret = Thing("Turret").AddComponent<EnemyBullet>();
        (turret.Bullet, turret.muzzle, turret.reload) = (BulletPrefab("TurretShot"), turret.transform, 1);
        var boss = Thing("Boss").AddComponent<BossBullet>();
        (boss.Bullet, boss.muzzle, boss.reload) = (BulletPrefab("BossShot"), boss.transform, 1);
        var booster = Thing("Booster").AddComponent<BoosterPack>();
        (booster.Bullet, booster.point, booster.Reload) = (BulletPrefab("Pack"), Thing("Point").transform, 1);
        booster.point.position = new Vector3(5, 0, 5);

        Host.Run(0.9f);
        Assert.Equal((1, 0, 1), (Copies("TurretShot"), Copies("BossShot"), Copies("Pack")));
        Assert.Equal(new Vector3(5, 0, 5), GameObject.FindGameObjectWithTag("Pack").transform.position);
        Host.Run(0.2f);
        Assert.Equal((2, 1, 2), (Copies("TurretShot"), Copies("BossShot"), Copies("Pack")));
    }

    // Enemy bullets vanish on their listed tags only, and all go once the last boss's health is.
    [Fact]
    public void EnemyBulletsVanishOnTheirTagsAndWithTheLastBoss()
    {
        foreach (string tag in new[] { "Player", "MEnemy", "AreaLimit", "Floor", "Enemy" })
        {
            GameObject bullet = Thing("Bullet").AddComponent<BulletScript>().gameObject;
            Hit(bullet, tag);
            Assert.True(bullet == null, tag);
        }
        GameObject last = Thing("LastBossBullet").AddComponent<LastBossBullet>().gameObject;
        Hit(last, "Floor");
        Assert.True(last == null);

        GameObject kept = Thing("Bullet").AddComponent<BulletScript>().gameObject;
        last = Thing("LastBossBullet").AddComponent<LastBossBullet>().gameObject;
        Hit(kept, "Castle");
        Hit(last, "Enemy");
        Host.Frame();
        Assert.False(kept == null || last == null);
        Count.Instance.CHP = 0;
        Host.Frame();
        Assert.True(kept == null && last == null);
    }

    // Chasers head for the Player-tagged object at their speed and face it; MEnemyMove and
    // EnemyDestroy objects vanish on touching the player, and only the player.
    [Fact]
    public void EnemiesChaseThePlayerAndSomeVanishOnTouch()
    {
        GameObject player = Thing("Player", "Player");
        player.transform.position = new Vector3(6, 0, 8);
        MonoBehaviour[] chasers =
        {
            Thing("Chaser").AddComponent<C_EnemyMoveB>(),
            Thing("Blue", "MEnemy").AddComponent<MEnemyMove>(),
            Thing("Homing").AddComponent<LockOnBullet>(),
        };
        Host.Run(1);
        foreach (MonoBehaviour chaser in chasers)
        {
            Close(new Vector3(1.8f, 0, 2.4f), chaser.transform.position);
            Close(new Vector3(0.6f, 0, 0.8f), chaser.transform.forward);
        }

        GameObject crasher = Thing("Crasher").AddComponent<EnemyDestroy>().gameObject;
        Hit(crasher, "Enemy");
        Hit(chasers[1].gameObject, "Enemy");
        Assert.False(crasher == null || chasers[1] == null);
        foreach (GameObject enemy in new[] { crasher, chasers[0].gameObject, chasers[1].gameObject })
            Host.Touch(enemy, player);
        Assert.True(crasher == null && chasers[1] == null);
        Assert.False(chasers[0] == null);
    }

    // Hits lower the eased HP text through the colour bands (exactly half is yellow, exactly
    // 0.3 red); FieldDamage drains while touching; at zero the game is over.
    [Fact]
    public void PlayerHealthFallsToGameOver()
    {
        Time.timeScale = 0;
        var hp = Thing("Player", "Player").AddComponent<PlayerHP>();
        (hp.HPText, hp.GameOverCanvas) = (Label(), Thing("GameOver"));
        Cursor.visible = false;
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.False(hp.GameOverCanvas.activeSelf);

        Hit(hp.gameObject, "EnemyBullet");
        Host.Frame();
        Assert.Equal("Player   99/100", hp.HPText.text);
        Host.Run(1);
        Assert.Equal("Player   90/100", hp.HPText.text);
        Assert.Equal(Color.green, hp.HPText.color);
        Hit(hp.gameObject, "Enemy");
        Hit(hp.gameObject, "EnemyBullet");
        Host.Run(2);
        Assert.Equal(("Player   50/100", Color.yellow), (hp.HPText.text, hp.HPText.color));
        Hit(hp.gameObject, "AttackBullet");
        Host.Run(2);
        Assert.Equal(("Player   30/100", Color.red), (hp.HPText.text, hp.HPText.color));

        GameObject field = Thing("Field", "FieldDamage");
        for (int i = 0; i < 60; i++)
        {
            Host.Stay(hp.gameObject, field);
            Host.Frame();
        }
        Host.Part(hp.gameObject, field);
        Host.Run(1);
        Assert.Equal("Player   29/100", hp.HPText.text);

        Hit(hp.gameObject, "Enemy");
        Host.Frame();
        Assert.True(hp.GameOverCanvas.activeSelf);
        Assert.True(Cursor.visible);
        Assert.Equal(0, Time.timeScale);
    }

    // What each tag costs each player-health script, and the tags that cost it nothing.
    [Fact]
    public void EachHealthScriptHasItsOwnDamageTable()
    {
        string[] tags = { "EnemyBullet", "Enemy", "AttackBullet", "MEnemy", "LastBossBullet", "RanGan", "Player" };
        Assert.Equal("Player   20/100", AfterHits<PlayerHP>(tags));
        Assert.Equal("Player   859/1000", AfterHits<C_PlayerHP>(tags));
        Assert.Equal("Player   920/1000", AfterHits<M_PlayerHP>(tags));
    }

    static string AfterHits<T>(string[] tags) where T : MonoBehaviour, new()
    {
        var hp = Thing("Player").AddComponent<T>();
        Text text = Label();
        Host.Set(hp, "HPText", text);
        Host.Set(hp, "GameOverCanvas", Thing("GameOver"));
        Host.Frame();
        foreach (string tag in tags) Hit(hp.gameObject, tag);
        Host.Run(3);
        return text.text;
    }

    // M_PlayerHP hands its HP to C_PlayerHP through Count; each challenge clear lowers
    // C_PlayerHP's maximum by 100, to no less than 1.
    [Fact]
    public void ChallengeHealthComesFromTheMStageAndClears()
    {
        var m = Thing("MPlayer").AddComponent<M_PlayerHP>();
        (m.HPText, m.GameOverCanvas) = (Label(), Thing("GameOver"));
        Host.Frame();
        Hit(m.gameObject, "Enemy");
        Host.Frame();
        Assert.Equal(970, Count.Instance.MPlayerHP);

        Assert.Equal("Player   970/1000", ChallengeText());
        Count.Instance.CCount = 3;
        Assert.Equal("Player   700/700", ChallengeText());
        Count.Instance.CCount = 12;
        Assert.Equal("Player   1/1", ChallengeText());
    }

    static string ChallengeText()
    {
        var c = Thing("CPlayer").AddComponent<C_PlayerHP>();
        (c.HPText, c.GameOverCanvas) = (Label(), Thing("GameOver"));
        Host.Run(10);
        return c.HPText.text;
    }

    // AttackBullet hits cost the castle damage, clamped at zero; the eased text changes
    // colour; at zero the game is over.
    [Fact]
    public void CastleFallsToAttackBullets()
    {
        var castle = Thing("Castle").AddComponent<CastleHP>();
        (castle.maxHP, castle.damage) = (50, 15);
        (castle.CastleHPText, castle.GameOverCanvas) = (Label(), Thing("GameOver"));
        Host.Frame();
        Hit(castle.gameObject, "Player");
        Hit(castle.gameObject, "AttackBullet");
        Host.Run(1);
        Assert.Equal(("Castle   35/50", Color.green), (castle.CastleHPText.text, castle.CastleHPText.color));
        Hit(castle.gameObject, "AttackBullet");
        Host.Run(1);
        Assert.Equal(("Castle   20/50", Color.yellow), (castle.CastleHPText.text, castle.CastleHPText.color));
        Hit(castle.gameObject, "AttackBullet");
        Host.Run(1);
        Assert.Equal(Color.red, castle.CastleHPText.color);
        Assert.False(castle.GameOverCanvas.activeSelf);
        Hit(castle.gameObject, "AttackBullet");
        Host.Run(1);
        Assert.Equal((0, "Castle   0/50"), (castle.HP, castle.CastleHPText.text));
        Assert.True(castle.GameOverCanvas.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    // The fake boss hides its clear canvas when the fight starts; hits lower both sliders
    // from maxHP and at zero the clear canvas shows and time stops.
    [Fact]
    public void FakeBossFallsToHits()
    {
        var boss = Thing("FakeBoss").AddComponent<FakeBossHP>();
        boss.maxHP = 30;
        (boss.HP1, boss.HP2) = (Thing("Bar1").AddComponent<Slider>(), Thing("Bar2").AddComponent<Slider>());
        (boss.HPText, boss.ClearCanvas) = (Label(), Thing("Clear"));
        Cursor.visible = false;

        Host.Frame();
        Assert.False(boss.ClearCanvas.activeSelf);
        Assert.Equal(30, boss.HP1.value);

        Hit(boss.gameObject, "Player");
        Host.Frame();
        Assert.Equal(20, boss.HP2.value);
        Assert.Equal(Color.green, boss.HPText.color);
        Hit(boss.gameObject, "Player");
        Host.Frame();
        Assert.Equal(Color.yellow, boss.HPText.color);
        Hit(boss.gameObject, "Player");
        Hit(boss.gameObject, "Player");
        Host.Frame();
        Assert.Equal(0, boss.HP1.value);
        Assert.True(boss.ClearCanvas.activeSelf);
        Assert.True(Cursor.visible);
        Assert.Equal(0, Time.timeScale);
    }

    // The boss's health stops at zero, where its clear canvas shows.
    [Fact]
    public void BossHealthClampsAtZeroAndClears()
    {
        var boss = Thing("Boss").AddComponent<BossHP>();
        boss.maxHP = 15;
        (boss.bossEnemyHp, boss.BossText, boss.GameClearCanvas) = (Thing("Bar").AddComponent<Slider>(), Label(), Thing("Clear"));
        Host.Frame();
        Assert.False(boss.GameClearCanvas.activeSelf);
        Hit(boss.gameObject, "Player");
        Hit(boss.gameObject, "Player");
        Host.Frame();
        Assert.Equal((0f, Color.red), (boss.bossEnemyHp.value, boss.BossText.color));
        Assert.True(boss.GameClearCanvas.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    // The last boss's health reaches Count; when it is gone the boss and the lock-on enemies go,
    // and 3 s later C_ClearMotion loads the next scene and restores the shared health.
    [Fact]
    public void LastBossFallsAndTheNextSceneLoads()
    {
        Thing("Player", "Player");
        var boss = Thing("LastBoss").AddComponent<LastBossHP>();
        boss.maxHP = 20;
        (boss.HPBar, boss.HPBar1, boss.HPbar2) = (Thing("A").AddComponent<Slider>(), Thing("B").AddComponent<Slider>(), Thing("C").AddComponent<Slider>());
        boss.BossHPText = Label();
        var enemy = Thing("LockOnEnemy").AddComponent<C_LockOnEnemyMove>();
        (enemy.Bullet, enemy.Point) = (BulletPrefab(), enemy.transform);
        var motion = Thing("Motion").AddComponent<C_ClearMotion>();
        motion._name = "Ending";
        Host.Frame();
        Hit(boss.gameObject, "PlayerBullet");
        Hit(boss.gameObject, "Enemy");
        Host.Frame();
        Assert.Equal(10, Count.Instance.CHP);
        Assert.Equal((10f, Color.yellow), (boss.HPbar2.value, boss.BossHPText.color));

        Hit(boss.gameObject, "Player");
        Host.Frame();
        Assert.Equal(0, Count.Instance.CHP);
        Assert.True(boss == null && enemy == null);
        Host.Run(2.9f);
        Assert.Null(Host.Scene);
        Host.Run(0.2f);
        Assert.Equal("Ending", Host.Scene);
        Assert.Equal(3000, Count.Instance.CHP);
    }

    // The enemy health bars fall by 10 for each Player hit, and only those; at zero the enemy goes.
    [Fact]
    public void EnemiesAreRemovedWhenTheirHealthIsGone()
    {
        Func<GameObject, MonoBehaviour>[] enemies =
        {
            g => g.AddComponent<LockOnBulletEnemyHP>(), g => g.AddComponent<SpeedBulletEnemyHP>(),
            g => g.AddComponent<MLockOnBullet>(), g => g.AddComponent<MSpeedBullet>(),
        };
        string[] bars = { "lockOnBulletBulletEnemyHP", "speedBulletEnemyHP", "HPBar", "HPBar" };
        int[] hits = { 10, 5, 10, 5 };
        for (int i = 0; i < enemies.Length; i++)
        {
            MonoBehaviour enemy = enemies[i](Thing("Enemy"));
            var bar = Thing("Bar").AddComponent<Slider>();
            Host.Set(enemy, bars[i], bar);
            if (i < 2) Host.Set(enemy, "text", Label());
            Host.Frame();
            Hit(enemy.gameObject, "EnemyBullet");
            for (int n = 1; n < hits[i]; n++) Hit(enemy.gameObject, "Player");
            Host.Frame();
            Assert.Equal(10, bar.value);
            Assert.False(enemy == null);
            Hit(enemy.gameObject, "Player");
            Host.Frame();
            Assert.True(enemy == null, enemy.GetType().Name);
        }
    }

    // While the player touches the boundary the warning shows and its text blinks every
    // 0.8 s; it hides when the player leaves.
    [Fact]
    public void AreaLimitWarnsWhileThePlayerTouches()
    {
        var limit = Thing("AreaLimit", "AreaLimit").AddComponent<GameAreaLimit>();
        (limit.Limit, limit.LimitText) = (Thing("Warning"), Thing("WarningText"));
        var alpha = limit.LimitText.AddComponent<CanvasRenderer>();
        GameObject player = Thing("Player", "Player");
        Host.Frame();
        Assert.False(limit.Limit.activeSelf);

        Host.Stay(limit.gameObject, Thing("Enemy", "Enemy"));
        Assert.False(limit.Limit.activeSelf);
        Host.Stay(limit.gameObject, player);
        Host.Frame();
        Assert.True(limit.Limit.activeSelf);
        Assert.Equal(0, alpha.GetAlpha());
        Host.Run(0.75f);
        Assert.Equal(0, alpha.GetAlpha());
        Host.Run(0.1f);
        Assert.Equal(1, alpha.GetAlpha());
        Host.Run(0.8f);
        Assert.Equal(0, alpha.GetAlpha());

        Host.Part(limit.gameObject, player);
        Assert.False(limit.Limit.activeSelf);
    }

    static T Gun<T>() where T : MonoBehaviour, new()
    {
        var gun = Thing("Gun").AddComponent<T>();
        Host.Set(gun, "Bullet", BulletPrefab("PlayerBullet"));
        Host.Set(gun, "muzzle", gun.transform);
        Host.Set(gun, "Zandan", Label());
        Host.Set(gun, "ReloadText", Thing("Reload"));
        Host.Set(gun, "ReloadText1", Label());
        return gun;
    }
}
