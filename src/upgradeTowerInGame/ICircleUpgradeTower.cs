namespace upgradeTowerInGame
{
    public interface ICircleUpgradeTower_Setup
    {
        void Setup(ITowerLand iTowerLand);
    }

    public interface ICircleUpgradeTower : ICircleUpgradeTower_Setup
    {
    }

    /// <summary>
    /// One button of the upgrade ring: Action when it is tapped, Reset when another is tapped.
    /// </summary>
    public interface IItemUpgradeTower
    {
        void Action();
        void Reset();
    }
}
