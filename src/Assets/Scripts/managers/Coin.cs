using UnityEngine;
using UnityEngine.UI;

public class Coin : MonoBehaviour {

    public int coinValue;

    //показать бонус монет и убрать его через секунду
    void Start ()
    {
        GetComponent<Text>().text = "+" + coinValue.ToString();
        // Start runs before the first frame, so coinValue must be set before then; the object goes
        // 1 s after Start.
        Destroy(gameObject, 1f);
    }
}
