using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : PlayerTest
{
    static Enemy_Sub[] Living(string kind)
    {
        return UnityEngine.Object.FindObjectsOfType<Enemy_Sub>().Where(e => e.isLife() && e.name.StartsWith(kind + "(")).ToArray();
    }

    [Fact]
    public void OnMapTwoLevelThreeTheFirstWaveBringsItsKindsAHealerHealsAndATwoLivesDeathBringsAnOrc()
    {
        // Saved progress as after map 1 and level 1 of map 2 are won: levels 2 and 3 of map 2 open.
        string data = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), "{\"MapCurrent\": 2, \"OldMapCurrent\": 2, \"StarsOfMap1Level1\": 3, \"StarsOfMap2Level1\": 3}");
        Program.Start(data);
        foreach (string command in new[] { "tap Play", "wait 5", "tap Map2", "tap Level3", "tap Play", "wait 8", "tap NextWave(Clone)", "tap NextWave(Clone)", "wait 8" })
            Program.Run(command);
        Assert.Equal(3, GameSetup.level);
        string wave = Program.Run("show");
        foreach (string kind in new[] { "Ogre", "Shaman", "Goblin" })
            Assert.Contains("enemy " + kind + " (", wave);

        // An ogre's death brings the kind its data names, an orc, where it fell (the starting towers of map 2 may
        // bring others elsewhere).
        Enemy_Sub[] orcs = Living("Orc");
        Enemy_Sub ogre = Living("Ogre")[0];
        Vector3 fell = ogre.transform.position;
        ogre.Hit(ogre.Hp, null, 0);
        Program.Run("wait 1.5");
        Enemy_Sub orc = Living("Orc").Except(orcs).OrderBy(o => Vector2.Distance(o.transform.position, fell)).First();
        Assert.True(Vector2.Distance(orc.transform.position, fell) < 2, "orc at " + orc.transform.position + ", ogre fell at " + fell);

        // An enemy hurt beside a healer gets hp back on the healer's events; one that walks out of reach first is left.
        bool healed = false;
        for (int i = 0; i < 60 && !healed; i++)
        {
            Enemy_Sub hurt = Living("Shaman").SelectMany(s => UnityEngine.Object.FindObjectsOfType<Enemy_Sub>().Where(e => e != s && e.isLife()
                && e.Hp == e.MaxHp && Vector2.Distance(e.transform.position, s.transform.position) < 1.2f)).FirstOrDefault();
            if (hurt == null)
            {
                Program.Run("wait 0.5");
                continue;
            }
            hurt.Hit(hurt.MaxHp / 2, null, 0);
            float hp = hurt.Hp;
            for (int j = 0; j < 6 && !healed; j++)
            {
                Program.Run("wait 0.5");
                healed = hurt.Hp > hp;
            }
        }
        Assert.True(healed);
    }
}
