using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake so other scripts can reach it from their Start. It holds only the most recently
    /// awoken instance.
    /// </summary>
    public static GameManager _instance;
    EnemyWave _enemyWave;
    GameObject newWaveObj;
    public int coinBonusForNextWave;
    public GameObject coinObj;
    public int towerLife;
    public int maxTowerLife;
    public int remainEnemy;
    public bool isGameOver;
    public int coinForLevel;

	
    //после старта игры сначала вызывается awake
    void Awake ()
    {
        _instance = this;
    }

    //после awake вызывается функция start, что бы запустить игру
    void Start ()
    {
        _enemyWave = FindObjectOfType<EnemyWave>();
        newWaveObj = GameObject.FindGameObjectWithTag("NewWave");
        towerLife = maxTowerLife;
        isGameOver = false;
        // Every level start resets coins to coinForLevel and drops the stored balance.
        SetCoin(coinForLevel);
    }
	

	void Update ()
    {
        //установить оставшихся врагов = 0, если нажата клавиша а
        if(Input.GetKeyDown(KeyCode.A))
        {
            // Key A forces remainEnemy to zero, which ends the level in the check below.
            remainEnemy = 0;
        }

        //если врагов не осталось и игра еще не закончилась
        if(remainEnemy == 0 && isGameOver == false)
        {
            isGameOver = true;

            //выйграли конец игры
            if (towerLife > 0)
            {
                LevelClear();
            }

            //проиграли конец игры
            else
            {
                GameOver();
            }
        }

        //проиграли конец игры
        if(towerLife == 0 && isGameOver == false)
        {
            isGameOver = true;
            GameOver();
        }
        
    }

    //получить текущее значение монеток игрока
    public int GetCoin()
    {
        // Coins live in PlayerPrefs under "Coin". A missing key reads as 0.
        return PlayerPrefs.GetInt("Coin");
    }

    //установить значение монеток игрока
    public void SetCoin(int _value)
    {
        PlayerPrefs.SetInt("Coin", _value);
    }

    //уменьшить кол-во монет (при покупке башни)
    public void ReduceCoin(int _value)
    {
        // A purchase above the balance changes nothing, and the caller gets no result.
        if(GetCoin() >= _value)
        {
            SetCoin(GetCoin() - _value);
            UIManager._instance.UpdateCoin();
        }
    }

    //добавить монеты (если убили противников)
    public void MoreCoin(int _value)
    {
        SetCoin(GetCoin() + _value);
        UIManager._instance.UpdateCoin();
    }

    public void CheckGameResult()
    {

    }

    //остановить волну
    public void StopWave()
    {
        _enemyWave.runWave = false;
        newWaveObj.SetActive(true);
    }

    //запустить волну
    public void StartWave()
    {
        _enemyWave.runWave = true;
        newWaveObj.SetActive(false);

        //получить бонус, когда запущена следующая волна
        BonusCoin(coinBonusForNextWave, newWaveObj.transform);
    }

    //бонус монет игроку пока запущена следующая волна
    public void BonusCoin(int _value, Transform _pos)
    {
        // The spawned coin only receives coinValue here. The balance is credited directly by
        // MoreCoin.
        GameObject _coin = Instantiate(coinObj, _pos.position, _pos.rotation);
        _coin.GetComponent<Coin>().coinValue = _value;
        MoreCoin(_value);
    }

    //урон для башни
    public void DamageLife(int _damage)
    {
        //если жизни башни > 0 - отнять урон
        if (towerLife - _damage > 0)
        {
            towerLife = towerLife - _damage;
        }

        //если жизни башни = 0, то uроиграли - конец игры. 
        else if(towerLife - _damage <= 0)
        {
            towerLife = 0;
            GameOver();
        }
           
    }

    //конец игры
    void GameOver()
    {
        //запустить методы в сопрограммах
        StartCoroutine(GameOverIE());
    }

    //таймер перед окончанием игры
    IEnumerator GameOverIE()
    {
        // WaitForSeconds uses scaled time, so this delay stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(1.5f);
        UIManager._instance.ShowGameOver();
    }

    //когда уровень успешно пройден
    void LevelClear()
    {
        StartCoroutine(LevelClearIE());
    }

    //таймер перед окончанием игры
    IEnumerator LevelClearIE()
    {
        yield return new WaitForSeconds(1.5f);
        UIManager._instance.ShowClear();
    }

}
