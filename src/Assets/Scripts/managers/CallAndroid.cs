using UnityEngine;

public class CallAndroid {

    //активити андроида, в которой вызываются методы кнопок
    AndroidJavaObject activity;

    public CallAndroid()
    {
        // Reaches UnityPlayer's current activity at once, so construct this only where the Android
        // player is running.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }

    //вызвать метод андроида с именем кнопки
    public void CallingAndroid(string methodName)
    {
        // methodName must name an activity method that takes no arguments.
        activity.Call(methodName);
    }
}
