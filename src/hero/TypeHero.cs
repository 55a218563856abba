namespace hero
{
    // Saved as int: the first value is the hero unlocked from the start.
    public enum TypeHero { heroArcher, heroWizart }
}
