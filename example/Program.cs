// Plays the game as a player on the Unity stand-in (stubs/), with the scenes that Scenes builds, and prints what it shows.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Prints one line per step: the active scene, then, while a level's UIManager exists, its coins,
// life, wave, enemies left and the names of the shown panels.
void Show(string step)
{
    string line = "[" + SceneManager.GetActiveScene().name + "] " + step;
    UIManager ui = UIManager._instance;
    // A UIManager destroyed with its level compares equal to null, so in the splash and the menu
    // the line ends after the step.
    if (ui != null)
        line += $" | coins {ui.coinText.text}, life {ui.lifeText.text}, wave {ui.waveText.text}, enemies left {GameManager._instance.remainEnemy}, panels shown: "
            + string.Join(" ", new[] { ui.pausePanel, ui.gameOverPanel, ui.levelClearPanel }.Where(p => p.activeSelf));
    System.Console.WriteLine(line);
}

Scenes.Open();
Show("the health advice");
// 34 frames: the splash gives way to the menu after two seconds, and one more frame lets the
// menu's scripts start.
Scenes.Play(2.125f);
Show("two seconds later");
MapManager map = Object.FindObjectOfType<MapManager>();
map.OpenMap();
Show("map opened, main background shown: " + Scenes.mainBg.activeSelf);
map.CloseMap();
Show("map closed, main background shown: " + Scenes.mainBg.activeSelf);
Engine.Click(Scenes.call.buttons[0]);
// Level2 is still locked here, so this click loads nothing.
Scenes.levels[1].LoadLevel();
Scenes.Play(1.125f);
Show("locked Level2 clicked, its lock shown: " + Scenes.levels[1].lockObj.activeSelf);
Scenes.levels[0].LoadLevel();
Show("Level1 clicked, loading shown: " + Scenes.loading.activeSelf);
Scenes.Play(1.125f);
Show("a second later");

GameManager game = GameManager._instance;
// The first wave pays its 10-coin bonus at once, 100 to 110, and one frame later the bonus coin
// shows its text.
game.StartWave();
Scenes.Play(Scenes.frame);
Show("wave started, the coin shows " + Object.FindObjectOfType<Coin>().GetComponent<Text>().text);
Scenes.Play(1f);
Show("an enemy is out, NewWave button shown: " + GameObject.FindGameObjectWithTag("NewWave").activeSelf);
// The tower's price of 50 is paid before it is built, so coins go from 110 to 60.
int price = Scenes.towerPrefab.GetComponent<TowerInfo>().priceBuild;
game.ReduceCoin(price);
Scenes.place.GetComponent<TowerPlace>().CreateTower(Scenes.towerPrefab);
Scenes.Play(Scenes.frame);
Show("a tower built for " + price);
game.StartWave();
SpawningBulletAttack tower = Object.FindObjectOfType<SpawningBulletAttack>();
// At most 100 steps of a quarter second, 25 seconds in all, until the three enemies of both waves
// are dead.
for (int i = 0; i < 100 && game.remainEnemy > 0; i++)
{
    // an enemy in range: the tower attacks it
    EnemyHealth enemy = Object.FindObjectOfType<EnemyHealth>();
    if (enemy != null)
        tower.Attack(enemy.transform);
    int left = game.remainEnemy;
    Scenes.Play(0.25f);
    if (game.remainEnemy < left)
        Show("an enemy killed");
}
tower.GetComponent<TowerPlace>().ShowBuildingInterface();
Object.FindObjectOfType<SellTower>().Clicked();
Scenes.Play(Scenes.frame);
Show("the tower sold, back on its place: " + Object.FindObjectOfType<TowerPlace>());
UIManager._instance.PauseGame();
Show("paused, time scale " + Time.timeScale);
UIManager._instance.ResumeGame();
Show("resumed, time scale " + Time.timeScale);
Scenes.Play(1.5f);
Show("level clear, Level2 unlocked: " + PlayerPrefs.GetInt("Level2"));
UIManager._instance.NextLevel();
Scenes.Play(0.125f);
Show("the next level");

// Three hits of 4 take the tower's life of 10 to 6, 2 and then 0.
for (int i = 0; i < 3; i++)
{
    GameManager._instance.DamageLife(4);
    Scenes.Play(Scenes.frame);
    Show("the tower is hit for 4");
}
Scenes.Play(1.5f);
Show("game over");
UIManager._instance.Restart();
Scenes.Play(0.125f);
Show("restarted");
UIManager._instance.Quit();
Scenes.Play(0.125f);
Show("quit to the menu");
