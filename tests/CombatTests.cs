using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : Stage
{
    // J2: a click fires from the muzzle along the gun's forward; the magazine empties, reloads
    // and refills; a player bullet vanishes on its first contact.
    [Fact]
    public void PlayerGunFiresReloadsAndBulletsVanish()
    {
        GameObject prefab = BulletPrefab("PlayerBullet");
        prefab.AddComponent<C_PlayerBullet>();
        var gun = Thing("Player").AddComponent<PlayerBullet>();
        gun.transform.rotation = Quaternion.LookRotation(Vector3.right);
        gun.Bullet = prefab;
        gun.muzzle = Thing("Muzzle").transform;
        gun.muzzle.position = new Vector3(1, 2, 3);
        gun.maxZandan = 2;
        gun.ReloadText = Thing("Reload");
        gun.ReloadText1 = Label();
        gun.Zandan = Label();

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
        Assert.True(shot == null);
    }

    // J3: the lock-on enemy fires bursts 0.2 s apart and, after its reload, a full magazine again.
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

    // J7: the fake boss hides its clear canvas when the fight starts; hits lower both sliders
    // from maxHP and at zero the clear canvas shows and time stops.
    [Fact]
    public void FakeBossFallsToHits()
    {
        var boss = Thing("FakeBoss").AddComponent<FakeBossHP>();
        boss.maxHP = 30;
        boss.HP1 = Thing("Bar1").AddComponent<Slider>();
        boss.HP2 = Thing("Bar2").AddComponent<Slider>();
        boss.HPText = Label();
        boss.ClearCanvas = Thing("Clear");
        Cursor.visible = false;

        Host.Frame();
        Assert.False(boss.ClearCanvas.activeSelf);
        Assert.Equal(30, boss.HP1.value);

        Host.Touch(boss.gameObject, Thing("Player", "Player"));
        Host.Frame();
        Assert.Equal(20, boss.HP2.value);
        Assert.Equal(Color.green, boss.HPText.color);
        Host.Touch(boss.gameObject, GameObject.Find("Player"));
        Host.Frame();
        Assert.Equal(Color.yellow, boss.HPText.color);
        Host.Touch(boss.gameObject, GameObject.Find("Player"));
        Host.Touch(boss.gameObject, GameObject.Find("Player"));
        Host.Frame();
        Assert.Equal(0, boss.HP1.value);
        Assert.True(boss.ClearCanvas.activeSelf);
        Assert.True(Cursor.visible);
        Assert.Equal(0, Time.timeScale);
    }
}
