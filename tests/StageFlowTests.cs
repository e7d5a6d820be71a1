/*
 * These tests drive stage and menu MonoBehaviours through the test host. Each test builds
 * GameObjects with the Stage helpers and wires the component's fields. It then advances simulated
 * time with Host.Run or Host.Frame and checks text, colours, active flags, Time.timeScale and the
 * scene name in Host.Scene. Builders given to Host.Register run when a scene of that name loads,
 * so the objects they create are the ones checked after a frame. Timing checks bracket each
 * threshold, one step just before it and one just after.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StageFlowTests : Stage
{
    // The stage Timer counts 180 s down as F2 text, stops at 0.00 and shows the clear canvas.
    [Fact]
    public void StageTimerRunsOutIntoTheClear()
    {
        // The timer writes to the Text on its own GameObject, which is why it is added to a Label.
        var timer = Label("Timer").gameObject.AddComponent<Timer>();
        timer.GameClearCanvas = Thing("ClearCanvas");
        Cursor.visible = false;
        // After 1 s of 180, 180 - 1 = 179 is shown with two decimals as "179.00".
        Host.Run(1);
        Assert.Equal("179.00", timer.GetComponent<Text>().text);
        // The clock is at 1 + 178.9 = 179.9 s, with 0.1 s left, so the clear canvas must still be
        // hidden.
        Host.Run(178.9f);
        Assert.False(timer.GameClearCanvas.activeSelf);
        // 0.2 s more carries the clock past 180 s, yet the text reads "0.00", so the display stops
        // at zero.
        Host.Run(0.2f);
        Assert.Equal("0.00", timer.GetComponent<Text>().text);
        Assert.True(timer.GameClearCanvas.activeSelf);
        // The cursor was hidden before the run, so seeing it visible here shows the timer turned
        // it on.
        Assert.True(Cursor.visible);
        Assert.Equal(0, Time.timeScale);
    }

    // MTimer's 50 s turn yellow at half, red at 0.3, and end in game over at 0.00.
    [Fact]
    public void BlueStageTimerChangesColourAndEndsTheGame()
    {
        var timer = Label("MTimer").gameObject.AddComponent<MTimer>();
        timer.GameOverCanvas = Thing("GameOver");
        Text text = timer.GetComponent<Text>();
        // 24.9 s of 50 leaves 25.1 s, above half, so the text is still green. Another 0.2 s leaves
        // 24.9 s, which is yellow.
        Host.Run(24.9f);
        Assert.Equal(Color.green, text.color);
        Host.Run(0.2f);
        Assert.Equal(Color.yellow, text.color);
        // The clock is now at 35.1 s, leaving 14.9 s, below 0.3 × 50 = 15, so the text turns red.
        Host.Run(10);
        Assert.Equal(Color.red, text.color);
        Assert.False(timer.GameOverCanvas.activeSelf);
        // The clock reaches 50.1 s, past zero, which shows "0.00" and the game over canvas.
        Host.Run(15);
        Assert.Equal("0.00", text.text);
        Assert.True(timer.GameOverCanvas.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    // 80 to 99 blue enemies are spawned in the stage's box and counted down as they go;
    // when none is left the wall and the timer go and the extra enemies show.
    [Fact]
    public void BlueWaveCountsDownAndOpensTheWall()
    {
        GameObject player = Thing("Player", "Player");
        GameObject blue = Host.Prefab("MEnemy");
        blue.tag = "MEnemy";
        blue.AddComponent<MEnemyMove>();
        var wave = Label("EnemyCount").gameObject.AddComponent<MEnemyCount>();
        (wave.MEnemy, wave.Wall, wave.Timer) = (blue, Thing("Wall"), Thing("Timer"));
        (wave.PlusEnemyCanvas, wave.PlusEnemy) = (Thing("PlusCanvas"), Thing("PlusEnemy"));
        // One frame lets the wave spawn its copies of the blue template.
        Host.Frame();
        GameObject[] enemies = SpawnedInBox(5);
        int spawned = enemies.Length;
        // The count text has two spaces before the numbers, and the first count is both remaining
        // and total.
        Assert.Equal($"BlueEnemy 残り  {spawned}/{spawned}", wave.GetComponent<Text>().text);
        Assert.False(wave.PlusEnemy.activeSelf);

        // A touch from the player removes one enemy, and the next frame updates the remaining
        // count.
        Host.Touch(enemies[0], player);
        Host.Frame();
        Assert.Equal($"BlueEnemy 残り  {spawned - 1}/{spawned}", wave.GetComponent<Text>().text);
        // Unity objects compare equal to null once destroyed, so this checks the wall still exists
        // while enemies remain.
        Assert.False(wave.Wall == null);
        foreach (GameObject enemy in enemies) Host.Touch(enemy, player);
        Host.Frame();
        Host.Frame();
        // The wall and timer both compare as null once the wave is empty, meaning they were
        // destroyed.
        Assert.True(wave.Wall == null && wave.Timer == null);
        Assert.True(wave.PlusEnemyCanvas.activeSelf && wave.PlusEnemy.activeSelf);
    }

    // MEnemyPop spawns 80 to 99 copies in its own, taller box.
    [Fact]
    public void BlueEnemiesPopInTheirBox()
    {
        GameObject blue = Host.Prefab("MEnemy");
        blue.tag = "MEnemy";
        Thing("Pop").AddComponent<MEnemyPop>().MEnemy = blue;
        Host.Frame();
        SpawnedInBox(10);
    }

    // 80 to 99 MEnemy copies, each with x in [-50, 50), y in [1, top) and z in [-40, 40).
    static GameObject[] SpawnedInBox(int top)
    {
        // The range check expects the tagged template from Host.Prefab not to be found here, only
        // its spawned copies.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("MEnemy");
        Assert.InRange(enemies.Length, 80, 99);
        foreach (GameObject enemy in enemies)
        {
            Vector3 at = enemy.transform.position;
            // Upper bounds are exclusive, and the position is passed as the message so a failure
            // shows where the stray copy landed.
            Assert.True(at.x >= -50 && at.x < 50 && at.y >= 1 && at.y < top && at.z >= -40 && at.z < 40, at.ToString());
        }
        return enemies;
    }

    // The countdown text runs down and then hides its canvas; the clear sequence hides the
    // mission at 5 s, shows the clear at 8 s and the button at 13 s.
    [Fact]
    public void CountdownAndClearSequenceRunOnTime()
    {
        // The countdown's canvas is its own GameObject, so hiding the canvas deactivates the
        // component's object too.
        var countDown = Thing("CountDownCanvas").AddComponent<CountDown>();
        (countDown.CountDownCanvas, countDown.countText) = (countDown.gameObject, Label());
        var clear = Thing("Clear").AddComponent<GameClearCanvas>();
        (clear.ClearCanvas, clear.MissionCanvas, clear.Button) = (Thing("ClearCanvas"), Thing("Mission"), Thing("Button"));

        // At 2.9 s, 0.1 s remains. StartsWith is used because more digits may follow "0.1" after
        // the fixed prefix.
        Host.Run(2.9f);
        Assert.StartsWith("作戦開始開始まで0.1", countDown.countText.text);
        Assert.True(countDown.CountDownCanvas.activeSelf);
        Host.Run(0.2f);
        Assert.False(countDown.CountDownCanvas.activeSelf);
        // At 3.1 s the clear sequence has not yet shown either the clear canvas or the button.
        Assert.False(clear.ClearCanvas.activeSelf || clear.Button.activeSelf);

        // At 4.9 s the mission is still shown, and at 5.1 s it is hidden.
        Host.Run(1.8f);
        Assert.True(clear.MissionCanvas.activeSelf);
        Host.Run(0.2f);
        Assert.False(clear.MissionCanvas.activeSelf);
        // At 7.9 s the clear canvas is still hidden, and at 8.1 s it shows.
        Host.Run(2.8f);
        Assert.False(clear.ClearCanvas.activeSelf);
        Host.Run(0.2f);
        Assert.True(clear.ClearCanvas.activeSelf);
        // At 12.9 s the button is still hidden, and at 13.1 s it shows.
        Host.Run(4.8f);
        Assert.False(clear.Button.activeSelf);
        Host.Run(0.2f);
        Assert.True(clear.Button.activeSelf);
    }

    // The explanation screen shows its play button after 5 s; StageChange loads its scene after
    // 3.1 s and CountDownChallenge after 5.1 s.
    [Fact]
    public void CountdownsActAtTheirMoment()
    {
        var setumei = Thing("Setumei").AddComponent<SetumeiTimer>();
        (setumei.CountDownText, setumei.PlayButton) = (Label(), Thing("Play"));
        Host.Frame();
        Assert.Equal("5", setumei.CountDownText.text);
        Host.Run(4.9f);
        Assert.False(setumei.PlayButton.activeSelf);
        Host.Run(0.2f);
        Assert.True(setumei.PlayButton.activeSelf);
        // At 5.1 s the text becomes a single space, not an empty string.
        Assert.Equal(" ", setumei.CountDownText.text);

        // StageChange is added when the clock is already past 5 s, so its 3.1 s is measured from
        // its own start. After 3 s no scene is loaded yet, and after 3.2 s "Stage" is loaded.
        Label("StageChange").gameObject.AddComponent<StageChange>()._name = "Stage";
        Host.Run(3);
        Assert.Null(Host.Scene);
        Host.Run(0.2f);
        Assert.Equal("Stage", Host.Scene);

        var challenge = Label("Countdown").gameObject.AddComponent<CountDownChallenge>();
        challenge._name = "Challenge";
        Host.Frame();
        Assert.Equal("5", challenge.GetComponent<Text>().text);
        // After one frame and 5 s the scene is still "Stage". The next 0.2 s passes 5.1 s and
        // loads "Challenge".
        Host.Run(5);
        Assert.Equal("Stage", Host.Scene);
        Host.Run(0.2f);
        Assert.Equal("Challenge", Host.Scene);
    }

    // A clear button counts its clear and loads the menu, which lifts the next mode's cover.
    [Fact]
    public void EasyClearUnlocksNormal()
    {
        GameObject cover = null, clearText = null;
        // The builder runs on every load of "Menu". It assigns the captured variables, so the test
        // checks the objects made by the latest load.
        Host.Register("Menu", () =>
        {
            var menu = Thing("Menu").AddComponent<NormalPlayer>();
            menu.normalCover = cover = Thing("NormalCover");
            menu.clearText = clearText = Thing("ClearText");
        });
        SceneManager.LoadScene("Menu");
        Host.Frame();
        Assert.True(cover.activeSelf);
        Assert.False(clearText.activeSelf);

        var clear = Thing("ClearButton").AddComponent<E_ClearCount>();
        // Host.Set writes the button's _name field by name, which is the scene the button loads.
        Host.Set(clear, "_name", "Menu");
        // Onclick raises ECount and loads Menu, so the rebuilt NormalPlayer sees one easy clear on
        // the next frame.
        clear.Onclick();
        Host.Frame();

        Assert.Equal("Menu", Host.Scene);
        Assert.Equal(1, Count.Instance.ECount);
        Assert.False(cover.activeSelf);
        Assert.True(clearText.activeSelf);
    }

    // Each clear button counts its own clear, and the menu shows the unlock it leads to, through
    // the chain E, N, H, Ex, M and C.
    [Fact]
    public void EachClearLeadsToItsUnlock()
    {
        var texts = new List<GameObject>();
        var covers = new List<GameObject>();
        Host.Register("Menu", () =>
        {
            // Each load rebuilds every unlock component, so the lists are emptied to keep index i
            // pointing at the newest objects.
            texts.Clear();
            covers.Clear();
            Unlock<NormalPlayer>("normalCover", "clearText");
            Unlock<HardPlayer>("HardCover", "NormalClearText");
            Unlock<Ex_Player>("ExCover", "HardClearText");
            Unlock<MasterPlayer>("masterCover", "Ex_ClearText");
            // The challenge entries have no cover, so covers ends with four entries while texts
            // has six.
            Unlock<ChallengePlayer>(null, "MasterClearText");
            Unlock<ChallengeClear>(null, "ChallengeClearText");
            // Creates the unlock component on a GameObject named after its type, then fills its
            // cover and text fields by name with new parts.
            void Unlock<T>(string cover, string text) where T : MonoBehaviour, new()
            {
                var unlock = Thing(typeof(T).Name).AddComponent<T>();
                if (cover != null) Host.Set(unlock, cover, Add(covers));
                Host.Set(unlock, text, Add(texts));
                if (unlock is ChallengeClear challenge) challenge.Challenge = Thing("Challenge");
            }
            GameObject Add(List<GameObject> list)
            {
                list.Add(Thing("Part"));
                // Returns the part just added, the last element of the list.
                return list[^1];
            }
        });
        SceneManager.LoadScene("Menu");
        Host.Frame();
        Func<GameObject, MonoBehaviour>[] clears =
        {
            g => g.AddComponent<E_ClearCount>(), g => g.AddComponent<N_ClearCount>(), g => g.AddComponent<H_ClearCount>(),
            g => g.AddComponent<Ex_ClearCount>(), g => g.AddComponent<M_ClearCount>(), g => g.AddComponent<C_ClearCount>(),
        };
        for (int i = 0; i < clears.Length; i++)
        {
            Assert.False(texts[i].activeSelf);
            MonoBehaviour clear = clears[i](Thing("ClearButton"));
            // M_ClearCount is given an emergency canvas instead of a scene name.
            if (clear is M_ClearCount m) m.EmegencyCanvas = Thing("Emergency");
            else Host.Set(clear, "_name", "Menu");
            // The clear types share no declared base here, so Onclick is found and called through
            // reflection.
            clear.GetType().GetMethod("Onclick").Invoke(clear, null);
            Host.Frame();
            Assert.True(texts[i].activeSelf, clear.GetType().Name);
            // Only the first four unlocks have covers to check.
            if (i < covers.Count) Assert.False(covers[i].activeSelf);
            if (clear is M_ClearCount master)
                Assert.True(master.EmegencyCanvas.activeSelf && !master.gameObject.activeSelf);
        }
        Assert.True(GameObject.Find("Challenge").activeSelf);
        Count c = Count.Instance;
        // Each clear button raised its own tally exactly once, from the zero that every test
        // starts with.
        Assert.Equal((1, 1, 1, 1, 1, 1), (c.ECount, c.NCount, c.HCount, c.ExCount, c.MCount, c.CCount));
    }

    // FirstCount shows its button on the title only once the game was started once.
    [Fact]
    public void FirstStartShowsTheButton()
    {
        // FCount is a private static that the Stage constructor does not reset, so it is zeroed
        // through reflection.
        typeof(FirstCount).GetField("FCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        FirstCount first = null;
        Host.Register("Title", () =>
        {
            first = Thing("Start").AddComponent<FirstCount>();
            first.SSButton = Thing("SSButton");
            Host.Set(first, "_name", "Story");
        });
        SceneManager.LoadScene("Title");
        Host.Frame();
        Assert.False(first.SSButton.activeSelf);
        // The Story load is visible in Host.Scene right after the click, without a frame.
        first.Onclick();
        Assert.Equal("Story", Host.Scene);
        // Reloading Title runs the builder again and assigns a fresh FirstCount. After a frame,
        // that copy shows the button because one start was counted.
        SceneManager.LoadScene("Title");
        Host.Frame();
        Assert.True(first.SSButton.activeSelf);
    }

    // Buttons load their scene with time running again, or swap canvases; Exit quits.
    [Fact]
    public void MenuButtonsSwapCanvasesLoadScenesAndQuit()
    {
        var back = Thing("BackButton").AddComponent<C_Back>();
        (back.BackCanvas, back.thisCanvas) = (Thing("Back"), Thing("This"));
        var swap = Thing("SwapButton").AddComponent<C__>();
        (swap.C, swap.L) = (Thing("C"), Thing("L"));
        // L starts hidden, so a single Onclick must swap it with C.
        swap.L.SetActive(false);
        Host.Frame();
        Assert.False(back.BackCanvas.activeSelf);
        back.Onclick();
        swap.Onclick();
        Assert.True(back.BackCanvas.activeSelf && !back.thisCanvas.activeSelf);
        Assert.True(swap.L.activeSelf && !swap.C.activeSelf);

        // Time is stopped first so the check shows that SceneChange sets timeScale back to 1.
        Time.timeScale = 0;
        var change = Thing("Retry").AddComponent<SceneChange>();
        Host.Set(change, "_name", "Easy");
        change.Onclick();
        Assert.Equal(("Easy", 1f), (Host.Scene, Time.timeScale));

        float time = Time.time;
        Thing("Exit").AddComponent<Exit>().OnClick();
        Host.Run(1);
        Assert.True(Host.Quit);
        // Time.time is unchanged after Run(1), so the check expects the host to advance no time
        // once quit.
        Assert.Equal(time, Time.time);
    }

    // Escape pauses: time stops, the pause canvas and the cursor show; resume undoes it.
    [Fact]
    public void EscapePausesAndResumeUndoesIt()
    {
        var pause = Thing("Pause").AddComponent<Pause>();
        pause.PauseCanvas = Thing("PauseCanvas");
        var resume = Thing("Resume").AddComponent<PauseCancel>();
        resume.PauseCanvas = pause.PauseCanvas;
        Host.Frame();
        Assert.False(pause.PauseCanvas.activeSelf);
        // Escape is held for one frame only, and the cursor is hidden first so that seeing it
        // visible proves the pause showed it.
        Input.SetKey(KeyCode.Escape, true);
        Cursor.visible = false;
        Host.Frame();
        Input.SetKey(KeyCode.Escape, false);
        Assert.True(pause.PauseCanvas.activeSelf && Cursor.visible);
        Assert.Equal(0, Time.timeScale);

        // Resume hides the canvas and the cursor again and restores timeScale to 1.
        resume.Onclick();
        Host.Frame();
        Assert.False(pause.PauseCanvas.activeSelf || Cursor.visible);
        Assert.Equal(1, Time.timeScale);
    }
}
