using UnityEngine;

public class TowerPlace : MonoBehaviour {

    //папка с возможными местами под постройку башен, эффектом дыма после установки башен
    public GameObject buildingInterface;
    public GameObject smokeEffect;

	
    //при старте игры
	void Start ()
    {
    }
	

	void Update ()
    {
		
	}

    //методы для появления, скрытия интерфейса строительства, установлка башен, продажа и апгрейд башен  
    public void ShowBuildingInterface()
    {
        buildingInterface.SetActive(true);
    }

    public void HidenBuildingInterface()
    {
        buildingInterface.SetActive(false);
    }

    public void CreateTower(GameObject towerPrefab)
    {
        Instantiate(smokeEffect, transform.position, transform.rotation);
        GameObject tower = Instantiate(towerPrefab, transform.position, transform.rotation);
        // Parenting to this place's parent keeps the new tower in the hierarchy once this object
        // is destroyed below.
        tower.transform.parent = transform.parent;
        tower.transform.position = transform.position;

        //удаление предыдущей башни (пустой блок с обводкой башни)
        Destroy(gameObject);
    }

    //продажа башни
    public void SellTower(GameObject towerPrefab)
    {
        // Selling mirrors building. The given prefab takes this spot, and this object is removed.
        Instantiate(smokeEffect, transform.position, transform.rotation);
        GameObject tower = Instantiate(towerPrefab, transform.position, transform.rotation);
        tower.transform.parent = transform.parent;
        tower.transform.position = transform.position;
        Destroy(gameObject);
    }

    //апгрейд башни
    public void UpgradeTower()
    {
    }

}
