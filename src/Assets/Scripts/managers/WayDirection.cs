using UnityEngine;

public class WayDirection : MonoBehaviour {

    //переменная енум, которая меняет направление определенного вейпоинта
    public enum DIRECTION { UP, LEFT, RIGHT, DOWN}
    /// <summary>
    /// Unity saves this field as an int, so reordering DIRECTION changes saved waypoints.
    /// </summary>
    public DIRECTION currentDirection;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
