/*
 * Keeps the current scene up while the next scene in build order loads in the background, then
 * lets that scene activate after two seconds or once loading finishes, whichever is later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HealthGameAdvice : MonoBehaviour {

    AsyncOperation async;

	// Use this for initialization
	void Start ()
    {
        //запустить сопрограмму
        StartCoroutine(Load());
	}


    IEnumerator Load()
    {
        async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
        // Holding activation stops the finished load from switching scenes early.
        async.allowSceneActivation = false;
        Debug.Log("等待两秒");

        yield return new WaitForSeconds(2);
        async.allowSceneActivation = true;
    }

    // Update is called once per frame
    void Update () {
		
	}
}
