using System.IO;
using UnityEngine;
using Xunit;

public class ShopTests : PlayerTest
{
    [Fact]
    public void AnItemBoughtWithGemsRaisesItsCountTheFreePackPaysAndAStorePackGivesNothing()
    {
        Program.Start(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
        StaticData.Gems = 70;
        foreach (string command in new[] { "tap Play", "wait 5", "tap Shop", "wait 1", "tap TabItems", "wait 0.1", "tap ItemBomb/Buy" })
            Program.Run(command);
        string bought = Program.Run("show");
        Assert.Contains("text BoardShop/Gems: 20", bought);
        Assert.Matches(@"ItemBomb/Own: .*\n<size=7>1</size>", bought);
        Assert.Equal(1, StaticData.GetOwnItem(TypeItem.Bomb));

        // Too few gems left: nothing is paid and the count stays.
        Program.Run("tap ItemBomb/Buy");
        Assert.Equal(20, StaticData.Gems);
        Assert.Equal(1, StaticData.GetOwnItem(TypeItem.Bomb));

        // The free pack plays the rewarded video that loaded in the meantime and adds its gems.
        Program.Run("tap TabGems");
        Program.Run("tap FreeGems");
        Assert.Contains("text BoardShop/Gems: 40", Program.Run("show"));

        // The store answers unpaid: the processing board shows, then closes with no gems.
        Program.Run("tap Pack1");
        Assert.Contains("board BoardProcessing", Program.Run("show"));
        Program.Run("wait 1");
        string after = Program.Run("show");
        Assert.DoesNotContain("board BoardProcessing", after);
        Assert.Contains("text BoardShop/Gems: 40", after);
        Assert.Equal(40, StaticData.Gems);
    }
}
