using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelItems : MonoBehaviour {

    public GameObject lockObj;
    public int _index;
    public GameObject _loading;

	// Use this for initialization
	void Start () {
		
        //если уровень определенный активирован, то спрятать замок 
        if (PlayerPrefs.GetInt("Level" + _index.ToString()) == 1)
        {
            lockObj.SetActive(false);
        }

        //если уровень определенный не активирован, то показать замок 
        else
        {
            lockObj.SetActive(true);
        }


	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void LoadLevel()
    {
        //если лвл определенный активирован, то загрузить лвл
        if (PlayerPrefs.GetInt("Level" + _index.ToString()) == 1)
        {
            //лоадинг стартуем через сопрограмму (начало игры)
            StartCoroutine(LoadLevelIE());
            AudioManager.Instance.PlayButton();
        }

        //получить номер лвл
        int _levelNum = int.Parse(transform.name.Remove(0,5));
    }

    //метод только перед началом игры
    //таймер 1 секунда ожидания, запускает текущий уровень и приbcваивает ему номер
    IEnumerator LoadLevelIE()
    {
        _loading.SetActive(true);
        yield return new WaitForSeconds(1);

        // Stores the number after this level. For example, index 2 stores 3, and ShowClear then
        // unlocks Level3.
        PlayerPrefs.SetInt("CurrentLevel", _index + 1);

        Application.LoadLevel("Level" + _index);
    }

}
