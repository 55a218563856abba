/*
 * Drives the match HUD: text fields for waves, enemies, health and money, plus animators and
 * objects that serve as hints and warnings. GamePlay_Control calls these methods. On Start the HUD
 * is shown and the wave background is picked from the level.
 */
using TMPro;
using UnityEngine;

public class GamePlay_Display : MonoBehaviour
{
    [SerializeField]
    private TextMeshPro textCountEnemies;
    [SerializeField]
    private TextMeshPro textCountWaves;
    [SerializeField]
    private TextMeshPro textCountHealthy;
    [SerializeField]
    private TextMeshPro textCountMoney;

    [SerializeField]
    private GameObject hintNextWaveObj;

    [SerializeField]
    private Animator animatorUI;
    [SerializeField]
    private Animator animHealthy;
    [SerializeField]
    private Animator animMoney;

    [SerializeField]
    private GameObject sosObj;
    [SerializeField]
    private UIButton.ButtonAvatar bgWaves;
    private void Start()
    {
        ShowUI(true);
        SetupBGWavesWithLevel();
    }
    public void DisplayWave(int index, int max)
    {
        // Shows a counter while index is below max and a last-wave label once index reaches max.
        // For example, index 3 of max 5 shows "Waves 3/5". The enemy text is reset to a
        // placeholder until the next count arrives.
        textCountWaves.text = index < max ? "Waves " + index + "/" + max : "Last wave";
        textCountEnemies.text = "...";
    }
    public void HintNextWave()
    {
        hintNextWaveObj.SetActive(true);
    }
    public void DisplayCountEnemies(int count, int max)
    {
        // count is taken as the number still to go, so the text shows progress: count 4 of max 10
        // shows 6/10.
        textCountEnemies.text = (max - count) + "/" + max;
    }
    public void DisplayHealthy(int healthy)
    {
        // The clip replays on every health write, including the first one made during Init.
        animHealthy.Play("Clip");
        textCountHealthy.text = healthy.ToString();
    }
    public void DisplayMoney(int money)
    {
        textCountMoney.text = money.ToString();
    }
    public void ShowUI(bool show)
    {
        animatorUI.SetBool("Show", show);
    }
    public void HintMoney()
    {
        animMoney.Play("Clip");
    }
    public void Sos()
    {
        sosObj.SetActive(true);
    }
    private void SetupBGWavesWithLevel()
    {
        // GameSetup.level is treated as one-based, so level 1 selects sprite index 0.
        bgWaves.SetSprite(GameSetup.level - 1);
    }
}
