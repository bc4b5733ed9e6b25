/*
 * Checks finer game rules: score ranges under the points and money upgrades, kill counters by kind
 * of human, the coin doubler, the sound setting, the speed cap, the roller's end, immortality,
 * bullets, bumps, car and bus damage states, and how humans react to blocks, bullets, distance and
 * level. Tests use the Stage helpers to spawn prefabs and run frames. HitUntil repeats collisions
 * with one kind of human, because a hit may kill or infect and only some outcomes move a given
 * counter.
 */
using System;
using UnityEngine;
using Xunit;

public class RuleTests : Stage
{
    // Runs the player into humans of a kind until the counter moves; returns the score of that hit.
    static int HitUntil(string kind, Func<int> counter)
    {
        int before = counter();
        for (int trial = 0; trial < 30; trial++)
        {
            int score = Manager.score;
            GameObject human = Ahead(kind, 0.3f);
            Assert.True(RunUntil(() => Manager.score != score));
            Run(0f);
            // Each trial's human is destroyed, killed or infected, and a frame runs before the
            // counter is read, so the next trial starts with no human ahead.
            UnityEngine.Object.Destroy(human);
            Run(0f);
            if (counter() != before)
            {
                return Manager.score - score;
            }
        }
        // Thirty trials without the counter moving fail the test.
        throw new Exception(kind + " never counted");
    }

    /// <summary>
    /// Rows expect 28 to 31 points with the points upgrade, with or without money, and 55 to 74
    /// with the money upgrade alone.
    /// </summary>
    [Theory]
    [InlineData(true, false, 28, 31)]
    [InlineData(false, true, 55, 74)]
    [InlineData(true, true, 28, 31)]
    public void ScoreRangesFollowTheUpgrades(bool points, bool money, int min, int max)
    {
        Game();
        Manager.upgradePointsX2 = points;
        Manager.upgradeMoneyX2 = money;
        Scenes.Spawn("Lawyer", 1f, -2.5f);
        // M is pressed before the first hit and again after it; the first score must come within
        // two seconds.
        Key(KeyCode.M);
        Assert.True(RunUntil(() => Manager.score > 0, 2f));
        Assert.InRange(Manager.score, min, max);
        Key(KeyCode.M);

        // A kill counted by colHumans must also land in the row's range.
        Assert.InRange(HitUntil("Lawyer", () => Manager.colHumans), min, max);
    }

    [Fact]
    public void KillsAndInfectionsCountByKind()
    {
        Game();
        HitUntil("Girl01", () => Manager.colVelosiped);
        Assert.True(Logged("sound FemaleDeath on Gosha"));
        HitUntil("Babka", () => Manager.colBabul);
        // A Thick01 kill is worth exactly 15 points.
        Assert.Equal(15, HitUntil("Thick01", () => Manager.colTolstak));
        Assert.True(Logged("sound FattyBaseExplosion on Gosha"));
        HitUntil("Policay", () => Manager.colZombieFromPolicay);
    }

    [Fact]
    public void CoinDoublerPaysTwo()
    {
        // MoneyX2 is set before the scene loads, so a single coin is expected to count as 2.
        PlayerPrefs.SetInt("MoneyX2", 1);
        Game();
        Ahead("coin", 0.3f);
        Assert.True(RunUntil(() => Manager.moneyGosha == 2));
    }

    [Fact]
    public void SoundOffSilencesTheGame()
    {
        PlayerPrefs.SetInt("sound", 0);
        Game();
        Ahead("coin", 0.3f);
        Scenes.Spawn("Girl01", 2f, -3f);
        // Five seconds is 300 frames; the coin is still collected, but no log line may start with
        // "sound".
        Run(5f);
        Assert.Equal(1, Manager.moneyGosha);
        Assert.DoesNotContain(EngineHost.Log, l => l.StartsWith("sound"));
    }

    [Fact]
    public void SpeedStopsRisingPastFiveAndAHalf()
    {
        Game();
        // 5.6 is already above 5.5, so 630 frames must leave the minimum speed unchanged.
        Player.Gosha_min_speed = 5.6f;
        Run(10.5f);
        Assert.Equal(5.6f, Player.Gosha_min_speed);
    }

    [Fact]
    public void RollerEndsOnItsTimerOrItsLives()
    {
        Game();
        Key(KeyCode.B);
        // The roller must end within KatokDuration plus 0.1 s (6 frames) and leave the player
        // immortal.
        Assert.True(RunUntil(() => !Player.deadRink, PlayerPrefs.GetFloat("KatokDuration") + 0.1f));
        Assert.True(Player.timeImmortal);

        Key(KeyCode.B);
        for (int life = 0; life < PlayerPrefs.GetInt("KatokLife"); life++)
        {
            Assert.True(Player.deadRink);
            // Ahead with no dx places each block at the player's own x.
            GameObject block = Ahead("concrete block2");
            Assert.True(RunUntil(() => !block));
        }
        Run(0f);
        Assert.False(Player.deadRink);
        // Once every roller life is spent, the roller ends and lifeRink is expected back at the
        // full KatokLife count, with the run animation.
        Assert.Equal(PlayerPrefs.GetInt("KatokLife"), Player.lifeRink);
        Assert.Equal("Gosha_run", Player.GetComponent<Animator>().state);
    }

    [Fact]
    public void ImmortalPlayerPassesBlocksConesAndBullets()
    {
        Game();
        Player.timeImmortal = true;
        Player.timeImm = 2f;
        Ahead("concrete block2", 0.3f);
        Ahead("conus", 0.6f);
        // The block, cone and bullet sit 0.3, 0.6 and 0.9 ahead, the bullet 0.28 below the
        // player's y; none may cost anything while timeImm lasts.
        Scenes.Spawn("bullet", Player.transform.position.x + 0.9f, Player.transform.position.y - 0.28f);
        Run(1f);

        Assert.True(Player.enabled);
        Assert.Equal(0, Manager.colConus);
        Assert.Equal(3, Player.Life);
    }

    [Fact]
    public void BulletsCostALifeAndTheLastKills()
    {
        Game();
        // The expected life counts down from Life - 1 to 0, one bullet per loop; RunUntil also
        // stops if the player object is gone.
        for (int life = Player.Life - 1; life >= 0; life--)
        {
            Scenes.Spawn("bullet", Player.transform.position.x + 0.4f, Player.transform.position.y - 0.28f);
            Assert.True(RunUntil(() => !Player || Player.Life == life));
            Run(0f);
        }
        // After the last bullet the player object is destroyed and the label reads DEAD!.
        Assert.False(Player);
        Assert.Equal("DEAD!", Player.LifeGosha.text);
        Assert.NotNull(GameObject.Find("blood(Clone)"));
    }

    [Fact]
    public void BumpsMoveThePlayerAndProductsBounce()
    {
        Game();
        float line = Player.transform.position.y;
        Ahead("bump up", 0.3f);
        Assert.True(RunUntil(() => Player.transform.position.y > line));
        Assert.True(Logged("sound unfatality on Gosha"));

        // Two seconds let the player settle before the next bump.
        Run(2f);
        line = Player.transform.position.y;
        Ahead("bump down", 0.3f);
        Assert.True(RunUntil(() => Player.transform.position.y < line));

        Run(2f);
        GravityLow products = Ahead("products", 0.3f).GetComponent<GravityLow>();
        // The products' step is expected to reach 0 and then 3, ending with an upward velocity.
        Assert.True(RunUntil(() => products.step == 0));
        Assert.True(RunUntil(() => products.step == 3));
        Assert.True(products.aiVelY > 0f);
    }

    [Fact]
    public void CarBreaksThroughThreeDamageStatesIntoExplosions()
    {
        Game();
        // The car starts behind the player on lane -2.5, and each block must move it to the next
        // damage state.
        GameObject car = Scenes.Spawn("car", -3f, -2.5f);
        // The bumper (AutoColliders) and the body (AutoAI) each take a life.
        foreach (string state in new[] { "auto_destroy_one", "auto_destroy_two", "auto_destroy_three" })
        {
            Scenes.Spawn("concrete block2", state == "auto_destroy_two" ? car.transform.position.x - 0.1f : car.transform.Find("bumper").position.x, -2.5f);
            Assert.True(RunUntil(() => car.GetComponent<Animator>().state == state));
        }
        Run(0.1f);

        // After the third state the car loses its AutoAI and collider and its explosion plays
        // mjaso_boom.
        Assert.Null(car.GetComponent<AutoAI>());
        Assert.False(car.GetComponent<Collider2D>().enabled);
        Assert.Equal("mjaso_boom", car.transform.Find("explosion").GetComponent<Animator>().state);
    }

    [Fact]
    public void CarKillsThePlayerUnlessProtected()
    {
        Game();
        Player.deadRink = true;
        GameObject car = Scenes.Spawn("car", Player.transform.position.x - 2f, Player.transform.position.y);
        // A car hitting the roller ends the roller and leaves the player immortal; 2.5 s lets that
        // run out.
        Assert.True(RunUntil(() => Player.timeImmortal));
        Assert.False(Player.deadRink);
        Run(2.5f);

        Player.Gosha_Hulk = true;
        car = Scenes.Spawn("car", Player.transform.position.x - 2f, Player.transform.position.y);
        // As Hulk the player takes no harm while the car loses a life.
        Assert.True(RunUntil(() => car.GetComponent<AutoAI>().life < 3));
        Assert.True(Player.enabled);
        Player.Gosha_Hulk = false;
        Run(2.5f);

        Scenes.Spawn("car", Player.transform.position.x - 2f, Player.transform.position.y);
        // Unprotected, the player is destroyed or disabled.
        Assert.True(RunUntil(() => !Player || !Player.enabled));
    }

    [Fact]
    public void BusLosesLifeThroughItsDamageStates()
    {
        Game();
        GameObject bus = Scenes.Spawn("autobus", 6f, -2.5f);
        Run(0f);
        // The first block leaves no state, and each further state takes two blocks, so five blocks
        // end with the explosion active.
        string[] states = { null, "autobus_destroy_1", "autobus_destroy_1", "autobus_destroy_2", "autobus_destroy_2" };
        foreach (string state in states)
        {
            Scenes.Spawn("concrete block2", bus.transform.position.x, -2.5f);
            // Run(0.1f) is six frames per block.
            Run(0.1f);
            Assert.Equal(state, bus.GetComponent<Animator>().state);
        }
        Assert.True(bus.transform.Find("explosion").gameObject.activeSelf);
    }

    [Fact]
    public void HumansJumpBlocksHopAndGetShot()
    {
        Game();
        AI lawyer = Scenes.Spawn("Lawyer", 2f, -3f).GetComponent<AI>();
        Scenes.Spawn("concrete block2", 3f, -3f);
        Assert.True(RunUntil(() => lawyer.jump));
        // A jumping human's collider is off until it lands.
        Assert.False(lawyer.GetComponent<Collider2D>().enabled);
        Assert.True(RunUntil(() => !lawyer.jump));
        Assert.True(lawyer.GetComponent<Collider2D>().enabled);

        GameObject worker = Scenes.Spawn("working01", 2f, -3.9f);
        // The worker must first leave its starting y before the block is placed at its x.
        Assert.True(RunUntil(() => worker.transform.position.y > -3.9f));
        Scenes.Spawn("concrete block2", worker.transform.position.x, -3.9f);
        Assert.True(RunUntil(() => !worker));

        Scenes.Spawn("Policay", 3f, -4f);
        // The policeman must fire, producing a bullet and gunfire, within three seconds.
        Assert.True(RunUntil(() => GameObject.Find("bullet(Clone)") && GameObject.Find("gunfire(Clone)"), 3f));
        GameObject target = Scenes.Spawn("Lawyer", 2f, -3.5f);
        Scenes.Spawn("bullet", 2.5f, -3.8f);
        // A bullet 0.5 ahead and 0.3 below the human's y must kill it within 30 frames.
        Assert.True(RunUntil(() => !target, 0.5f));
    }

    [Fact]
    public void HumansLeftBehindOffScreenAreRemovedAndLevelsSlowThem()
    {
        Game();
        GameObject behind = Scenes.Spawn("Lawyer", -3f, -3f);
        // The level is set before each spawn, since each human is expected to take its speed from
        // the level when it spawns.
        Manager.level = 3;
        AI middle = Scenes.Spawn("Lawyer", 2f, -2.6f).GetComponent<AI>();
        Run(0f);
        Manager.level = 6;
        AI late = Scenes.Spawn("Lawyer", 2f, -4f).GetComponent<AI>();
        Run(0f);

        Assert.False(behind);
        // At level 3 a human runs 0.5 to 1 slower than the player, and at level 6 0.8 to 1.5
        // slower.
        Assert.InRange(middle.Speed, Player.Gosha_speed - 1f, Player.Gosha_speed - 0.5f);
        Assert.InRange(late.Speed, Player.Gosha_speed - 1.5f, Player.Gosha_speed - 0.8f);
    }

    [Fact]
    public void ZombiesDieOnBlocksAndBullets()
    {
        Game();
        AI first = Scenes.Spawn("Lawyer", 2f, -3f).GetComponent<AI>();
        AI second = Scenes.Spawn("Lawyer", 2f, -4f).GetComponent<AI>();
        first.zombie = second.zombie = true;
        Run(0f);

        Scenes.Spawn("concrete block2", first.transform.position.x, -3f);
        // The bullet is placed 0.3 below the second zombie's y; both zombies must die within 60
        // frames.
        Scenes.Spawn("bullet", second.transform.position.x, -4.3f);
        Assert.True(RunUntil(() => !first && !second, 1f));
    }
}
