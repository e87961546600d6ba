using UnityEngine;

public class Call : MonoBehaviour {

    public GameObject[] buttons;

	// Use this for initialization
	void Start () {
        for (int i = 0; i < buttons.Length; i++)
        {
            // Assigning onClick replaces any handler already on that button's listener.
            EventTriggerListener.Get(buttons[i]).onClick = OnClick;
        }
	}

    void OnClick(GameObject go)
    {
        //вызвать на кнопках
        Singleton<CallAndroid>.GetInstance.CallingAndroid(go.name);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
