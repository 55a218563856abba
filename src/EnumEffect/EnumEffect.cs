namespace EnumEffect
{
    // CallEffect indices: 12 is the girl defender's appear effect, played again when she leaves.
    public enum EnumEffect { defenseEffect = 12 }
}
