/*
 * Drives the game scene frame by frame and checks the runner's core mechanics: touch steering, the
 * speed ramp and the camera, the acceleration bar, the acid, hulk, ramp and coin pickups, the
 * roller, and collisions with humans, blocks and cones. Each test starts from Game(), which loads
 * the scene and runs one frame. It then places prefabs relative to the player with Ahead or
 * Scenes.Spawn, feeds touches or keys, and advances time with Run or RunUntil at 60 frames a
 * second. Results are read back from the player, the level manager, whether objects still exist,
 * and the engine log.
 */
using UnityEngine;
using Xunit;

public class GameTests : Stage
{
    [Fact]
    public void PlayerRunsIsSteeredIntoAHumanAndScores()
    {
        Game();
        // The human stands at x 1.5 on lane y -3.8, and the touch at that y steers the player onto
        // the same lane so he runs into it.
        GameObject human = Scenes.Spawn("Lawyer", 1.5f, -3.8f);
        Touch(-3.8f, TouchPhase.Moved);

        Assert.True(RunUntil(() => Manager.score > 0));
        // RunUntil stops as soon as the score moves, within its default 300 frames; Run(0f) still
        // runs one frame, because Run takes at least one, so the hit's effects settle before the
        // checks.
        Run(0f);

        Assert.True(Player.transform.position.x > 1f);
        // With precision 1 both values are rounded to one decimal, so the player's y only has to
        // round to -3.8.
        Assert.Equal(-3.8f, Player.transform.position.y, 1);
        Assert.False(human);
    }

    [Fact]
    public void RunnerSpeedsUpCatchesUpToMainPosAndTheCameraFollows()
    {
        Game();
        // Starting at x -1 puts the runner behind mainPos, which he must catch up to.
        Player.transform.position = new Vector3(-1f, -3.3f, 0f);
        float camera = Camera.main.transform.position.x;

        // 10.5 seconds is 630 frames of 1/60 s.
        Run(10.5f);

        Assert.Equal(2.2f, Player.Gosha_min_speed, 3);
        Assert.InRange(Player.transform.position.x - Player.mainPos.position.x, -0.1f, 0.1f);
        // A camera move of 20 to 21.5 units over 10.5 s is an average of about 1.9 to 2.05 units a
        // second.
        Assert.InRange(Camera.main.transform.position.x - camera, 20f, 21.5f);
    }

    [Fact]
    public void TouchSteeringIsClampedToTheRoad()
    {
        Game();
        // Touch converts the world point at the camera's x (plus dx) to screen coordinates, so
        // only y steers here.
        Touch(-2f, TouchPhase.Moved);
        Run(1f);
        // A touch at -2 lies above the road, and the player is expected to stop at its upper edge,
        // -2.55.
        Assert.Equal(-2.55f, Player.transform.position.y, 3);

        Touch(-4.3f, TouchPhase.Stationary);
        Run(1f);
        // A touch below the road stops him at the lower edge, -4.09; a Stationary touch steers
        // too.
        Assert.Equal(-4.09f, Player.transform.position.y, 3);

        Touch(-3.5f, TouchPhase.Moved);
        Run(1f);
        Assert.Equal(-3.5f, Player.transform.position.y, 3);
    }

    [Fact]
    public void AccelerationButtonDrainsTheBarAndReleaseRefillsIt()
    {
        Game();
        RectTransform bar = (RectTransform)Player.accelSeredina.transform;
        float full = bar.sizeDelta.x;

        // The test treats the point at y -4.6, two units right of the camera centre, as the
        // acceleration button.
        Touch(-4.6f, TouchPhase.Stationary, 2f);
        Run(1f);
        Assert.True(Player.acceleration);
        Assert.True(Player.Gosha_speed > Player.Gosha_min_speed);
        // The bar is expected to shrink by the AccelerationEnergy value kept in PlayerPrefs,
        // compared after rounding to whole units.
        Assert.Equal(full - PlayerPrefs.GetFloat("AccelerationEnergy"), bar.sizeDelta.x, 0);
        Assert.False(Player.accelEnd.activeSelf);

        Touch(-4.6f, TouchPhase.Ended, 2f);
        Run(0f);
        // The fed touch list stays as set until cleared, so clearing it after the frame keeps the
        // Ended touch from being fed again.
        Input.touchesFed.Clear();
        Assert.False(Player.acceleration);
        Assert.Equal(Player.Gosha_min_speed, Player.Gosha_speed);

        Assert.True(RunUntil(() => Player.accelEnd.activeSelf, 10f));
        // The refilled bar is expected to end wider than its starting width.
        Assert.True(bar.sizeDelta.x > full);
    }

    [Fact]
    public void AcidFeedsTheInfectionButtonAndTheCircleInfectsHumans()
    {
        Game();
        Ahead("acid", 0.3f);
        Assert.True(RunUntil(() => Manager.colKislota == 1));
        Assert.Equal(1, Manager.coundUseKislota);
        // The human stands one unit ahead and 0.8 above the player's lane.
        GameObject human = Scenes.Spawn("Lawyer", Player.transform.position.x + 1f, Player.transform.position.y + 0.8f);
        Run(0f);
        int score = Manager.score;

        // The point at y -4.6, two units left of the camera centre, is what the test uses as the
        // infection button.
        Touch(-4.6f, TouchPhase.Began, -2f);
        Run(0f);
        Input.touchesFed.Clear();

        Assert.Equal(0, Manager.colKislota);
        Assert.True(RunUntil(() => human.transform.Find("Contamination(Clone)") != null, 2f));
        // Infecting one human is expected to add 13 to 24 points.
        Assert.InRange(Manager.score - score, 13, 24);
    }

    [Fact]
    public void RollerRunsOverHumansAndSmashesBlocksForALife()
    {
        Game();
        // Pressing B is expected to start the roller.
        Key(KeyCode.B);
        Assert.True(Player.deadRink);
        GameObject human = Ahead("Lawyer", 0.5f);
        Assert.True(RunUntil(() => !human));
        // A human run over by the roller gives exactly 25 points.
        Assert.Equal(25, Manager.score);
        Assert.Equal(1, Manager.deadHumanKatok);

        GameObject block = Ahead("concrete block2", 0.5f);
        Assert.True(RunUntil(() => !block));
        Run(0f);

        // The smashed block is expected to cost one of the KatokLife roller lives stored in
        // PlayerPrefs.
        Assert.Equal(PlayerPrefs.GetInt("KatokLife") - 1, Player.lifeRink);
        Assert.Equal("X: " + Player.lifeRink + " R", Player.Rink.text);
        Assert.True(Camera.main.transform.localRotation.eulerAngles.z > 0f);
        Assert.True(Camera.main.fieldOfView < 17f);
        // Assert.Single with a value requires exactly one log entry equal to it, so the roller
        // sound plays once.
        Assert.Single(EngineHost.Log, "play Katok on KatokSound");
    }

    [Fact]
    public void HulkBreaksBlocksThenEndsOnItsTimer()
    {
        Game();
        Ahead("hulk", 0.3f);
        Assert.True(RunUntil(() => Player.Gosha_Hulk));
        Assert.True(Logged("sound HulkTransform on Gosha"));

        GameObject block = Ahead("concrete block2", 0.5f);
        Assert.True(RunUntil(() => !block));
        // 0.2 s (12 frames) gives the broken block time to spawn its pieces and smoke.
        Run(0.2f);
        Assert.NotNull(GameObject.Find("block piece(Clone)"));
        Assert.Equal(1, Manager.colBetonBlock);
        // Any one of the three smoke variants satisfies the check.
        Assert.True(GameObject.Find("smoke1(Clone)") || GameObject.Find("smoke2(Clone)") || GameObject.Find("smoke3(Clone)"));
        Assert.True(Player.enabled);

        // The wait is the HulkDuration stored in PlayerPrefs; a short immortality is expected
        // afterwards, ending within 2.1 s.
        Assert.True(RunUntil(() => !Player.Gosha_Hulk, PlayerPrefs.GetFloat("HulkDuration")));
        Assert.True(Player.timeImmortal);
        Assert.True(RunUntil(() => !Player.timeImmortal, 2.1f));
    }

    [Fact]
    public void SuperAcceleratorPassesBlocksAndBumps()
    {
        Game();
        Key(KeyCode.V);
        Run(1f);
        Assert.True(Player.Gosha_speed > Player.Gosha_max_speed);
        float line = Player.transform.position.y;
        GameObject block = Ahead("concrete block2", 0.5f);
        Ahead("bump up", 1f);

        Run(1f);

        // At super speed the player is expected to pass more than one unit beyond the block, still
        // alive, and the bump must not change his lane at all.
        Assert.True(Player.transform.position.x > block.transform.position.x + 1f);
        Assert.True(Player.enabled);
        Assert.Equal(line, Player.transform.position.y);
    }

    [Fact]
    public void RampJumpsWithTheColliderOffAndLandsOnItsLine()
    {
        Game();
        float line = Player.transform.position.y;
        // A stationary touch at the current y holds the steering target on this line for the
        // landing.
        Touch(line, TouchPhase.Stationary);
        Ahead("ramp", 0.3f);
        Assert.True(RunUntil(() => Player.jump));
        Assert.Equal(1, Manager.colTramplin);
        Assert.False(Player.GetComponent<Collider2D>().enabled);

        Run(0.3f);
        Assert.True(Player.transform.position.y > line + 0.5f);

        Assert.True(RunUntil(() => !Player.jump));
        Assert.True(Player.GetComponent<Collider2D>().enabled);
        // The landing may be up to 0.2 below the starting line, but not above it.
        Assert.InRange(Player.transform.position.y, line - 0.2f, line);
    }

    [Fact]
    public void CoinFliesOffAndCounts()
    {
        Game();
        GameObject coin = Ahead("coin", 0.3f);
        float y = coin.transform.position.y;

        Assert.True(RunUntil(() => Manager.moneyGosha == 1));
        Assert.True(Logged("sound getCoins on Gosha"));
        Run(0.5f);

        // Within 0.5 s (30 frames) the collected coin should rise more than one unit.
        Assert.True(coin.transform.position.y > y + 1f);
    }

    [Fact]
    public void HittingAHumanKillsOrInfects()
    {
        Game();
        bool killed = false, infected = false;
        // A hit randomly kills or infects, so up to 30 trials run until both outcomes have been
        // seen.
        for (int trial = 0; trial < 30 && !(killed && infected); trial++)
        {
            int score = Manager.score, humans = Manager.colHumans;
            GameObject human = Ahead("Lawyer", 0.3f);
            Assert.True(RunUntil(() => Manager.score != score));
            Run(0f);
            // A killed human is destroyed, while an infected one stays in the scene with a
            // Contamination child.
            if (!human)
            {
                killed = true;
                Assert.Equal(humans + 1, Manager.colHumans);
                Assert.InRange(Manager.score - score, 13, 24);
                Assert.NotNull(GameObject.Find("meat1(Clone)"));
                Assert.True(Logged("sound MaleDeath on Gosha"));
            }
            else
            {
                infected = true;
                Assert.Equal(humans, Manager.colHumans);
                Assert.NotNull(human.transform.Find("Contamination(Clone)"));
                Assert.InRange(Manager.score - score, 28, 31);
                // The infected human is removed so the next trial's human is the only one ahead.
                Object.Destroy(human);
            }
            // The gained points are expected to be shown as a GUI label.
            Assert.True(Logged("GUI label: " + (Manager.score - score)));
        }
        Assert.True(killed && infected);
    }

    [Fact]
    public void BlockKillsThePlayerWhoTumblesIntoACorpse()
    {
        Game();
        Assert.Equal("Life: 3", Player.LifeGosha.text);
        Assert.Equal("X: 3 R", Player.Rink.text);
        // Shortening fatality to one second lets the death sequence finish well within RunUntil's
        // default five seconds.
        Player.fatality.length = 1f;
        Ahead("concrete block2", 0.3f);

        Assert.True(RunUntil(() => !Player.enabled));
        Assert.Equal("DEAD!", Player.LifeGosha.text);
        Assert.NotNull(Player.GetComponent<GoshaDead>());
        Assert.Contains(EngineHost.Log, line => line.StartsWith("sound death_zombie"));

        Assert.True(RunUntil(() => GameObject.Find("Dead(Clone)")));
        // Once the corpse exists, the player object is expected to be deactivated.
        Assert.False(Player.gameObject.activeSelf);
    }

    [Fact]
    public void ConeBumpsSlowsThePlayerAndFliesOff()
    {
        Game();
        GameObject cone = Ahead("conus", 0.3f);

        Assert.True(RunUntil(() => Manager.colConus == 1));
        Run(0f);

        Assert.False(cone);
        Assert.NotNull(GameObject.Find("conus flying(Clone)").GetComponent<DestroyConus_jump>());
        // The cone leaves the player slower than his minimum speed.
        Assert.True(Player.Gosha_speed < Player.Gosha_min_speed);
        Assert.True(Logged("sound unfatality on Gosha"));
    }
}
