/*
 * Finishes a won match. A coroutine waits until canCallWinGame allows it, then grades the win in
 * stars from the health that is left and grants gems plus, on 3 stars, an item. It then opens the
 * win board, unlocks the next map, keeps the best star count and adds hero experience.
 * GamePlay_Control sets endGame before calling CallWinGame, so only one result starts.
 */
using System.Collections;
using UnityEngine;

public class GamePlay_EndGame : MonoBehaviour
{
    [SerializeField]
    private BoardWin boardWin;
    [HideInInspector]
    public bool winGame;

    [SerializeField]
    private BoardShowExpHero boardShowExpHero;

    private GamePlay_Control gamePlay_Control;
    private void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();
    }

    private int Healthy
    {
        get
        {
            return gamePlay_Control.Healthy;
        }
    }
    private int MaxHealthy
    {
        get
        {
            return gamePlay_Control.MaxHealthy;
        }
    }
    private float speedGame
    {
        set
        {
            gamePlay_Control.speedGame = value;
        }
    }
    public bool endGame { set; get; }
    // -------------------------------------------------------------

    [HideInInspector]
    public bool canCallWinGame = true;

    public void CallWinGame()
    {
        StartCoroutine(CallWinGameDelay());
    }
    private IEnumerator CallWinGameDelay()
    {
        winGame = true;
        // Other code can hold canCallWinGame false to delay the result, and winGame is already
        // true while it waits.
        yield return new WaitUntil(() => canCallWinGame);


        // Stars come from the health share. Full health gives 3, as with 20 of 20. Above half
        // gives 2, as with 11 of 20, which is 0.55. Half or less gives 1, as with exactly 10 of
        // 20.
        float ratio = Healthy * 1.0f / MaxHealthy;
        int countStar = 0;
        if (ratio == 1)
        {
            countStar = 3;
        }
        else if (ratio > 0.5f)
        {
            countStar = 2;
        }
        else
        {
            countStar = 1;
        }
        // The reward asset is loaded by a name built from the map number. The item needs 3 stars,
        // while the gems are granted on every win.
        reward.RewardEndGame rewardEndGame = Resources.Load<reward.RewardEndGame>("RewardMap" + GameSetup.map);
        if (countStar == 3)
        {
            StaticData.SetOwnItem(rewardEndGame.itemReward.typeItem, StaticData.GetOwnItem(rewardEndGame.itemReward.typeItem) + rewardEndGame.itemReward.countItem);
        }
        StaticData.Gems += rewardEndGame.countGems;
        boardWin.rewardEndGame = rewardEndGame;
        boardWin.countStar = countStar;


        speedGame = 1;
        gamePlay_Control.OpenBoardWin(delegate
        {
            gamePlay_Control.gameState = GamePlay_GameState.GameState.endGame;
        });

        //Open map
        int map = StaticData.mapCurrent;
        // The furthest map reached is kept, so winning an earlier map never lowers mapCurrent.
        StaticData.mapCurrent = Mathf.Max(GameSetup.map + 1, map);

        int star = StaticData.GetStarOfMap(GameSetup.map, GameSetup.level);
        // The stored star count only rises: a 2-star replay of a 3-star level keeps 3.
        StaticData.SetStarOfMap(GameSetup.map, GameSetup.level, Mathf.Max(star, countStar));

        // Example: map 2, 3 stars and level 1 give 700 + 600 + 200 = 1500 experience.
        int expBonus = GameSetup.map * 350 + countStar * 200 + GameSetup.level * 200;

        int level = StaticData.GetLevelHero(GameSetup.heroUsed);
        int expExtra = StaticData.GetExpExtra(GameSetup.heroUsed);
        // The hero's level and extra experience are recorded before the bonus is added, which
        // gives the experience board its starting point. The bonus is added only when
        // GameSetup.openHero is set.
        boardShowExpHero.levelOld = level;
        boardShowExpHero.expExtraOld = expExtra;

        if (GameSetup.openHero)
        {
            StaticData.SetExpExtra(GameSetup.heroUsed, StaticData.GetExpExtra(GameSetup.heroUsed) + expBonus);
        }
        AudioManager.PlayMusicStatic("WinGame");
    }
}
