/*
 * IUpgradeTower has no members, so implementing it adds nothing to a type.
 */
namespace upgradeTower
{
    public interface IUpgradeTower
    {
    }
}
