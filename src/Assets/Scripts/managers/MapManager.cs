using UnityEngine;

public class MapManager : MonoBehaviour {

    public GameObject mainBg;

	// Use this for initialization
	void Awake () {
        // Level 1 is unlocked each time this scene awakes, so it never stays locked.
        PlayerPrefs.SetInt("Level1", 1);	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OpenMap()
    {
        //скрыть игровой фон при загрузки карты
        mainBg.SetActive(false);
        AudioManager.Instance.PlayButton();
    }

    public void CloseMap()
    {
        //показать игровой фон при закрытии карты
        mainBg.SetActive(true);
        AudioManager.Instance.PlayButton();
    }

    public void QuitGame()
    {
        AudioManager.Instance.PlayButton();
        Debug.Log("退出游戏");
    }

}
