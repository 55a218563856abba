namespace language
{
    // Saved as int: Viet is 0 because KeyPrefs' default 0 and LanguageManager's default must agree.
    public enum Language { Viet, English }
}
