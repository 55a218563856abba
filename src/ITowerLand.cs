/*
 * A building spot for towers. It lists the towers built on it, builds and sells them at a cost and
 * sell price, and shows build and hell-fire hints and range circles. It also keeps the soldiers it
 * owns and their flag position.
 */
using System.Collections.Generic;
using tower;
using UnityEngine;

public interface ITowerLand
{
    GameObject towerLand { get; }
    List<ITower> listTower { get; }
    Vector3 position { get; }
    void BuildTower(GameObject tower);
    bool CanBuild(TypeTower typeTower);
    void SellTower();
    int cost { get; set; }
    int costSell { get; }
    void HintBuild(TypeTower typeTower, bool hint);
    void HintHellFire(bool hint);
    bool CanHellFire();
    void HellFire(float timeHellFire);
    bool isHellFire { get; }
    float ranger { get; set; }
    float nextRanger { set; }
    void ShowRanger(bool show);
    void ShowNextRanger(bool show);
    void ScaleRanger(float r1, float r2);
    void AddSoldier(ISoldier iSoldier);
    void RemoveSoldier(ISoldier iSoldier);
    void SelectAllSoldier(bool selected);
    Vector3 posFlagSoldier { get; set; }
    bool hasSoldier { get; }
}
