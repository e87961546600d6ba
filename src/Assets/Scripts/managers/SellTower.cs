using UnityEngine;
using UnityEngine.UI;

public class SellTower : MonoBehaviour {

    public GameObject towerPrefab;
    public GameObject towerRoot;
    public Sprite normalSpr;
    public Sprite lockSpr;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Clicked()
    {
        // Nothing happens when no TowerPlace exists up the hierarchy.
        TowerPlace _tower = GetComponentInParent<TowerPlace>();

        //если башня определенная имеется то продать ее
        if (_tower != null)
        {
            _tower.SellTower(towerPrefab);
            // The refund comes from towerRoot's TowerInfo.priceSell. towerPrefab replaces the sold
            // tower on its spot.
            GameManager._instance.MoreCoin(towerRoot.GetComponent<TowerInfo>().priceSell);
        }
    }


}
