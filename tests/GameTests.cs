using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test starts the game anew at the health advice, with the scenes the example builds
public class GameTests
{
    public GameTests()
    {
        Engine.Reset();
        Scenes.Open();
    }

    static string Scene { get { return SceneManager.GetActiveScene().name; } }
    static UIManager UI { get { return UIManager._instance; } }
    static GameManager Game { get { return GameManager._instance; } }
    static int Count(string name) { return Engine.objects.Count(o => o.name == name); }
    /// <summary>
    /// 34 frames: the switch comes after the 33rd, and the last frame runs Start on the menu's
    /// scripts.
    /// </summary>
    static void ToMenu() { Scenes.Play(2.125f); }

    static void ToLevel1()
    {
        ToMenu();
        Scenes.levels[0].LoadLevel();
        // The level loads on the 16th frame after the click, and the last two frames start its
        // scripts.
        Scenes.Play(1.125f);
    }

    static SpawningBulletAttack TowerAndEnemy()
    {
        ToLevel1();
        // Built without paying, so coins stay at 100 until the wave bonus makes them 110; one
        // second later the first enemy has spawned.
        Scenes.place.GetComponent<TowerPlace>().CreateTower(Scenes.towerPrefab);
        Game.StartWave();
        Scenes.Play(1f);
        return Object.FindObjectOfType<SpawningBulletAttack>();
    }

    [Fact]
    public void HealthAdvicePassesToTheMenuTwoSecondsAfterItStarts()
    {
        // 32 frames make exactly 2 seconds and the splash still shows; the next frame activates
        // the menu.
        Scenes.Play(2f);
        Assert.Equal("HealthGameAdvice", Scene);
        Scenes.Play(Scenes.frame);
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void MenuUnlocksLevel1AndItsButtonsPlayTheirSound()
    {
        ToMenu();
        MapManager map = Object.FindObjectOfType<MapManager>();
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        map.OpenMap();
        Assert.False(Scenes.mainBg.activeSelf);
        map.CloseMap();
        Assert.True(Scenes.mainBg.activeSelf);
        map.QuitGame();
        Assert.Equal("退出游戏", Engine.log.Last());
        // OpenMap, CloseMap and QuitGame each play the click.
        Assert.Equal(3, Engine.log.Count(l => l == "Audio plays click"));
    }

    [Fact]
    public void AndroidButtonsCallTheActivityMethodNamedAfterThem()
    {
        ToMenu();
        Engine.Click(Scenes.call.buttons[0]);
        Engine.Click(Scenes.call.buttons[1]);
        // The last two log lines, one per clicked button.
        Assert.Equal(new[] { "Android activity: Share", "Android activity: RateGame" }, Engine.log.Skip(Engine.log.Count - 2));
    }

    [Fact]
    public void EachPointerEventCallsItsOwnDelegate()
    {
        GameObject button = new GameObject("Button");
        EventTriggerListener listener = EventTriggerListener.Get(button);
        // A second Get on the same object returns the listener already there.
        Assert.Same(listener, EventTriggerListener.Get(button));
        // With no delegate set, a pointer event does not throw.
        listener.OnPointerClick(null);
        string heard = "";
        EventTriggerListener.VoidDelegate Hear(string pointerEvent) { return go => heard += pointerEvent + ":" + go.name + " "; }
        listener.onClick = Hear("click");
        listener.onDown = Hear("down");
        listener.onEnter = Hear("enter");
        listener.onExit = Hear("exit");
        listener.onUp = Hear("up");
        listener.onSelect = Hear("select");
        listener.onUpdateSelect = Hear("updateSelected");
        listener.OnPointerClick(null);
        listener.OnPointerDown(null);
        listener.OnPointerEnter(null);
        listener.OnPointerExit(null);
        listener.OnPointerUp(null);
        listener.OnSelect(null);
        listener.OnUpdateSelected(null);
        Assert.Equal("click:Button down:Button enter:Button exit:Button up:Button select:Button updateSelected:Button ", heard);
    }

    [Fact]
    public void LockedLevelLoadsNothingAndAnUnlockedOneLoadsASecondLater()
    {
        ToMenu();
        Assert.True(Scenes.levels[1].lockObj.activeSelf);
        Assert.False(Scenes.levels[0].lockObj.activeSelf);
        // Level2 is locked, so neither the loading screen nor a scene load follows.
        Scenes.levels[1].LoadLevel();
        Scenes.Play(1.125f);
        Assert.Equal("Menu", Scene);
        Assert.False(Scenes.loading.activeSelf);
        Scenes.levels[0].LoadLevel();
        Assert.True(Scenes.loading.activeSelf);
        Assert.Equal("Audio plays click", Engine.log.Last());
        // 15 frames: the load is still one frame away.
        Scenes.Play(1f - Scenes.frame);
        Assert.Equal("Menu", Scene);
        Scenes.Play(Scenes.frame);
        Assert.Equal("Level1", Scene);
        // 2 is Level1's index in the build list.
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
    }

    [Fact]
    public void CoinsAreSpentOnlyWhenThereAreEnough()
    {
        ToLevel1();
        Assert.Equal("100", UI.coinText.text);
        Game.ReduceCoin(30);
        Assert.Equal("70", UI.coinText.text);
        // 71 is more than the 70 held, so nothing is spent.
        Game.ReduceCoin(71);
        Assert.Equal(70, Game.GetCoin());
        Game.MoreCoin(5);
        Assert.Equal("75", UI.coinText.text);
    }

    [Fact]
    public void WavePaysItsBonusAndSpawnsItsEnemiesOneByOne()
    {
        ToLevel1();
        GameObject newWave = GameObject.FindGameObjectWithTag("NewWave");
        Game.StartWave();
        Assert.False(newWave.activeSelf);
        // The 10-coin bonus is paid at once: 100 to 110.
        Assert.Equal("110", UI.coinText.text);
        // After a frame the bonus coin has run Start, showing +10 at the NewWave button's
        // position.
        Scenes.Play(Scenes.frame);
        Coin coin = Object.FindObjectOfType<Coin>();
        Assert.Equal("+10", coin.GetComponent<Text>().text);
        Assert.Equal(newWave.transform.position, coin.transform.position);
        // 16 frames make the one-second spawn interval; the first wave has one enemy, so it stops
        // and the NewWave button comes back.
        Scenes.Play(1f);
        Assert.Equal(1, Count("Enemy(Clone)"));
        Assert.Equal("1/2", UI.waveText.text);
        Assert.True(newWave.activeSelf);
        Game.StartWave();
        Scenes.Play(1f);
        Assert.Equal(2, Count("Enemy(Clone)"));
        // The second wave's two enemies come one second apart; after the last wave the button
        // stays hidden.
        Scenes.Play(2f);
        Assert.Equal(3, Count("Enemy(Clone)"));
        Assert.Equal("2/2", UI.waveText.text);
        Assert.False(newWave.activeSelf);
    }

    [Fact]
    public void TowerIsBuiltOnAPlaceAndSoldBackToAnEmptyOne()
    {
        ToLevel1();
        TowerPlace place = Scenes.place.GetComponent<TowerPlace>();
        Transform places = place.transform.parent;
        place.ShowBuildingInterface();
        Assert.True(place.buildingInterface.activeSelf);
        place.HidenBuildingInterface();
        Assert.False(place.buildingInterface.activeSelf);
        place.CreateTower(Scenes.towerPrefab);
        Scenes.Play(Scenes.frame);
        // The empty place was destroyed, and a destroyed object compares equal to null.
        Assert.True(place == null);
        TowerPlace tower = Object.FindObjectOfType<TowerInfo>().GetComponent<TowerPlace>();
        Assert.Same(places, tower.transform.parent);
        Assert.Equal(new Vector3(0f, 2f, 0f), tower.transform.position);
        Assert.Equal(1, Count("Smoke(Clone)"));
        tower.ShowBuildingInterface();
        Object.FindObjectOfType<SellTower>().Clicked();
        Scenes.Play(Scenes.frame);
        Assert.True(tower == null);
        // No price was paid for the tower, so selling it for 30 gives 100 + 30.
        Assert.Equal("130", UI.coinText.text);
        Assert.Equal(2, Count("Smoke(Clone)"));
        Assert.Same(places, Object.FindObjectOfType<TowerPlace>().transform.parent);
    }

    [Fact]
    public void TowerArrowsHitAnEnemyInRangeUntilItDies()
    {
        SpawningBulletAttack tower = TowerAndEnemy();
        EnemyHealth enemy = Object.FindObjectOfType<EnemyHealth>();
        tower.Attack(enemy.transform);
        // The second call, straight after the first, fires no second arrow.
        tower.Attack(enemy.transform);
        Assert.Equal(1, Count("Arrow(Clone)"));
        Assert.Equal(new[] { "ArrowTower(Clone) animator: Attack", "ArrowTower(Clone) plays arrow" }, Engine.log.Skip(Engine.log.Count - 2));
        // Stops within 16 frames, once the arrow has hit; one hit takes life from 2 to 1.
        for (int i = 0; i < 16 && enemy.currentLife == 2; i++)
            Scenes.Play(Scenes.frame);
        Assert.Equal(1, enemy.currentLife);
        Assert.Equal(0, Count("Arrow(Clone)"));
        Scenes.Play(0.125f);
        Assert.Equal(Color.red, enemy.GetComponent<Renderer>().material.color);
        Scenes.Play(1f);
        tower.Attack(enemy.transform);
        Scenes.Play(1f);
        Assert.True(enemy == null);
        // The second hit kills: 110 coins plus the 5-coin reward, and 3 enemies less one.
        Assert.Equal(115, Game.GetCoin());
        Assert.Equal(2, Game.remainEnemy);
    }

    [Fact]
    public void NoArrowFliesAtADeadOrMissingEnemyAndAnEnemyDiesOnce()
    {
        SpawningBulletAttack tower = TowerAndEnemy();
        EnemyHealth enemy = Object.FindObjectOfType<EnemyHealth>();
        enemy.currentLife = 0;
        // An enemy at 0 life, and below a missing target, draw no arrow.
        tower.Attack(enemy.transform);
        Scenes.Play(1f);
        tower.Attack(null);
        Assert.Equal(0, Count("Arrow(Clone)"));
        Scenes.Play(1f);
        enemy.currentLife = 1;
        tower.Attack(enemy.transform);
        enemy.TakeDamage(1);
        // The first damage kills; the second finds life at 0 and returns, so coins and the count
        // change once, and any arrow at the enemy removes itself once its target is gone.
        enemy.TakeDamage(1);
        Scenes.Play(1f);
        Assert.Equal(0, Count("Arrow(Clone)"));
        Assert.Equal(115, Game.GetCoin());
        Assert.Equal(2, Game.remainEnemy);
    }

    [Fact]
    public void TowerLifeStopsAtZeroAndTheGameIsOverLater()
    {
        ToLevel1();
        Game.DamageLife(4);
        Scenes.Play(Scenes.frame);
        Assert.Equal("6", UI.lifeText.text);
        Game.remainEnemy = 0;
        // With no enemies left, a hit of 10 on a life of 6 shows 0, not -4.
        Game.DamageLife(10);
        // 23 frames: the game over comes 1.5 seconds after the hit, on the 24th frame.
        Scenes.Play(1.5f - Scenes.frame);
        Assert.Equal("0", UI.lifeText.text);
        Assert.False(UI.gameOverPanel.activeSelf);
        Scenes.Play(Scenes.frame);
        Assert.True(UI.gameOverPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        UI.Restart();
        Scenes.Play(Scenes.frame);
        // Losing does not unlock Level2.
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
    }

    [Fact]
    public void ClearingLevel1UnlocksLevel2OnlyAfterAPausedWait()
    {
        ToLevel1();
        Engine.Press(KeyCode.A);
        Scenes.Play(Scenes.frame);
        UI.PauseGame();
        // At time scale 0 frames add no time, so the 1.5-second wait after the key press does not
        // run down.
        Scenes.Play(2f);
        Assert.False(UI.levelClearPanel.activeSelf);
        UI.ResumeGame();
        Scenes.Play(1.5f);
        Assert.True(UI.levelClearPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        UI.Quit();
        Scenes.Play(0.125f);
        // Clearing Level1 unlocks only Level2.
        Assert.False(Scenes.levels[1].lockObj.activeSelf);
        Assert.True(Scenes.levels[2].lockObj.activeSelf);
    }

    [Fact]
    public void PauseResumesAndEndOfLevelButtonsLoadTheirScenes()
    {
        ToLevel1();
        UI.PauseGame();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(UI.pausePanel.activeSelf);
        Engine.log.Clear();
        void Press(System.Action button)
        {
            // Each button is pressed at time scale 0 to show that it sets the scale back to 1; one
            // frame then lets a requested scene load.
            Time.timeScale = 0f;
            button();
            Assert.Equal(1f, Time.timeScale);
            Scenes.Play(Scenes.frame);
        }
        Press(UI.ResumeGame);
        Assert.False(UI.pausePanel.activeSelf);
        Press(UI.Restart);
        Press(UI.NextLevel);
        // 3 is Level2's index in the build list.
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Press(UI.Quit);
        // Resume only clicks; each other button clicks and then activates its scene.
        Assert.Equal(new[] { "Audio plays click", "Audio plays click", "Scene Level1 is active", "Audio plays click", "Scene Level2 is active", "Audio plays click", "Scene Menu is active" }, Engine.log);
    }

    [Fact]
    public void InfoPanelsShowOneAtATime()
    {
        ToLevel1();
        UI.ShowInfoTower(0, 2, 1, 3, "Arrow tower");
        Assert.True(UI.towerInfoPanel.activeSelf);
        Assert.Same(UI.towerIconList[0], UI.towerIcon.sprite);
        Assert.Equal(new[] { "Arrow tower", "2", "1", "3" }, new[] { UI.towername.text, UI.towerAttackValue.text, UI.towerCooldownValue.text, UI.towerRangeValue.text });
        UI.ShowInfoCharacter(0, 4, 5, 6, "Orc");
        Assert.False(UI.towerInfoPanel.activeSelf);
        Assert.True(UI.characterInfoPanel.activeSelf);
        Assert.Same(UI.enemyIconList[0], UI.characterIcon.sprite);
        Assert.Equal(new[] { "Orc", "4", "5", "6" }, new[] { UI.characterName.text, UI.characterAttackValue.text, UI.characterShieldValue.text, UI.characterSpeedValue.text });
        UI.HidenInfo();
        Assert.False(UI.characterInfoPanel.activeSelf);
    }

    [Fact]
    public void FlickerAlternatesAtItsSpeedThenEndsWhite()
    {
        GameObject enemy = new GameObject("Enemy");
        Renderer renderer = enemy.AddComponent<Renderer>();
        enemy.AddComponent<MMImage>().StartCoroutine(MMImage.Flicker(renderer, Color.red, 0.25f, 1f));
        var colors = new List<Color> { renderer.material.color };
        for (int i = 0; i < 5; i++)
        {
            // Each 0.25-second frame lets the coroutine take one step, as its wait has then run
            // out.
            Engine.Frame(0.25f);
            colors.Add(renderer.material.color);
        }
        Assert.Equal(new[] { Color.white, Color.red, Color.white, Color.red, Color.white, Color.white }, colors);
    }
}
