/*
 * Per-tower data read by other scripts; SellTower refunds priceSell to the player's coins.
 */
using UnityEngine;

public class TowerInfo : MonoBehaviour
{

    public int priceBuild;
    public int priceSell;
    public int _cooldown;
    public int _rangeAttack;
    public int _id;
    public int _attack;
    public bool showInfo;
    public string _name;

}
