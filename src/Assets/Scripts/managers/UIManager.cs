using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake. GameManager calls UpdateCoin, ShowGameOver and ShowClear through it.
    /// </summary>
    public static UIManager _instance;
    public Text coinText;
    public Text lifeText;
    public Text waveText;

    //информация о башне
    //информация о противниках
    public GameObject towerInfoPanel;
    public GameObject characterInfoPanel;

    //иконки башен
    //иконки противников
    public Image characterIcon;
    public Image towerIcon;
    public Text characterAttackValue;
    public Text characterShieldValue;
    public Text characterSpeedValue;
    public Text characterName;
    public Text towerAttackValue;
    public Text towerCooldownValue;
    public Text towerRangeValue;
    public Text towername;
    public GameObject pausePanel;
    public GameObject gameOverPanel;
    public GameObject levelClearPanel;
    public Sprite[] towerIconList;
    public Sprite[] enemyIconList;

	
    //при старте игры
	void Awake ()
    {
        _instance = this;	
	}

    void Start()
    {
        // Start runs after every Awake, so GameManager._instance is already set here.
        UpdateCoin();
        UpdateLife();
    }
	

	void Update ()
    {
        // Life text refreshes every frame because DamageLife does not notify the UI.
        UpdateLife();
	}

    //обновление монет в игре
    public void UpdateCoin()
    {
        coinText.text = GameManager._instance.GetCoin().ToString();
    }

    //показать информацию башни: иконку, атаку, кулдаун, радиус
    public void ShowInfoTower(int _towerIcon, int towerAttack, int towerCooldown, int towerRange, string _name)
    {
        HidenInfo();

        //показать панель с информацией о башне
        towerInfoPanel.SetActive(true);

        //присвоить иконки  и информацию о башне
        towerIcon.sprite = towerIconList[_towerIcon];
        towername.text = _name;
        towerAttackValue.text = towerAttack.ToString();
        towerCooldownValue.text = towerCooldown.ToString();
        towerRangeValue.text = towerRange.ToString();
    }

    //показать информацию о противниках: иконки, атака, щит, скорость
    public void ShowInfoCharacter(int _characterIcon, int characterAttack, int characterShield, int characterSpeed, string _name)
    {
        HidenInfo();

        //показать панель с инормацией о противнике
        characterInfoPanel.SetActive(true);

        //присвоить иконку и информацю о втивнике
        characterIcon.sprite = enemyIconList[_characterIcon];
        characterName.text = _name;
        characterAttackValue.text = characterAttack.ToString();
        characterShieldValue.text = characterShield.ToString();
        characterSpeedValue.text = characterSpeed.ToString();
    }

    //спрятать информацию только о башнях и противниках
    public void HidenInfo()
    {
        towerInfoPanel.SetActive(false);
        characterInfoPanel.SetActive(false);
    }

    //обновление жизни в игре (если проиграли)
    public void UpdateLife()
    {
        lifeText.text = GameManager._instance.towerLife.ToString();
    }

    //обновление оставшихся волн врагов в игре
    public void UpdateWave(int _wave, int _maxWave)
    {
        waveText.text = _wave.ToString() + "/" + _maxWave.ToString();
    }

    //показать панель паузы при входе 
    public void PauseGame()
    {
        // timeScale 0 halts FixedUpdate and scaled WaitForSeconds until a resume sets it back to
        // 1.
        Time.timeScale = 0;
        pausePanel.SetActive(true);
    }

    //убрать паузу, закрыть панельку
    public void ResumeGame()
   {
        AudioManager.Instance.PlayButton();
        Time.timeScale = 1;
        pausePanel.SetActive(false);
    }

    //показать панель окончания игры, остановить таймер
    public void ShowGameOver()
    {
        Time.timeScale = 0;
        gameOverPanel.SetActive(true);
    }

    //показать панель,  когда уровень успешно пройден (таймер остановлен), открыть новый уровень
    public void ShowClear()
    {
        //остановить таймер
        Time.timeScale = 0;

        //показать панель
        levelClearPanel.SetActive(true);

        //получить текущий уровень
        int _curLevel = PlayerPrefs.GetInt("CurrentLevel");

        //разблокировать новый уровень
        PlayerPrefs.SetInt("Level" + _curLevel.ToString(), 1);
    }

    //если игра проиграна, перезагрузка уровня по кнопке рестарт( в панельке gameOver)
    public void Restart()
    {
        AudioManager.Instance.PlayButton();
        // timeScale carries over between scenes, so it must be restored before loading.
        Time.timeScale = 1;
        // CurrentLevel is used here as a build index.
        Application.LoadLevel(PlayerPrefs.GetInt("CurrentLevel"));
    }

    //выход из игры в главное меню
    public void Quit()
    {
        AudioManager.Instance.PlayButton();
        Time.timeScale = 1;
        // Build index 1 is loaded as the main menu.
        Application.LoadLevel(1);
    }

    //загрузить следующий уровень
    public void NextLevel()
    {
        AudioManager.Instance.PlayButton();
        Time.timeScale = 1;
        int _curLevel = PlayerPrefs.GetInt("CurrentLevel");
        // Advances CurrentLevel by one. For example, 3 loads build index 4 and stores 4.
        Application.LoadLevel(_curLevel + 1);
        PlayerPrefs.SetInt("CurrentLevel", _curLevel + 1);
    }
}
