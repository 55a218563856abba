namespace tower
{
    // Order of StaticData.allTowers and GameSetup.openTowers; names are save keys and Resources names.
    public enum TypeTower { towerSoldier, towerArcher, towerWizart, towerCannon }
}
