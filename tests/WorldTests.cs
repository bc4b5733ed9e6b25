/*
 * Integration tests for world behaviour. Each test calls Game(), places prefabs by name at world
 * coordinates with Scenes.Spawn, and advances simulated time with Run or RunUntil. It then checks
 * component state, Manager counters, lines in EngineHost.Log, and whether objects still exist.
 * Existence is checked through Unity's bool conversion, which is false once an object has been
 * destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Stage
{
    /// <summary>
    /// Checks only the prefix and suffix of a log line, so the text between them can vary.
    /// </summary>
    static bool LoggedStart(string start, string end) => EngineHost.Log.Any(l => l.StartsWith(start) && l.EndsWith(end));

    [Fact]
    public void HumansRunAtTheirLevelSpeedAndGirlsStopAtBlocks()
    {
        Game();
        GameObject man = Scenes.Spawn("Gray_Man", 2f, -3.8f);
        GameObject girl = Scenes.Spawn("Girl01", 2f, -3f);
        Scenes.Spawn("concrete block2", 3f, -3f);
        Run(0f);
        // After a zero-length step, the gray man's speed must sit between 0.7 and 0.3 below
        // Player.Gosha_speed.
        Assert.InRange(man.GetComponent<AI>().Speed, Player.Gosha_speed - 0.7f, Player.Gosha_speed - 0.3f);

        Run(1f);
        Assert.True(man.transform.position.y > -3.8f);
        // The girl starts at x=2 and the block at x=3. Once her speed reaches 0, her x must stay
        // fixed for the next 0.5 seconds.
        Assert.True(RunUntil(() => girl.GetComponent<AI>().Speed == 0f));
        float x = girl.transform.position.x;
        Run(0.5f);
        Assert.Equal(x, girl.transform.position.x);
    }

    [Fact]
    public void ZombieChasesThePlayerAndKillsHumansItTouches()
    {
        Game();
        AI zombie = Scenes.Spawn("Lawyer", 2f, -3f).GetComponent<AI>();
        // The flag is set before the first step, so Run(0f) is what applies the tag, the
        // Rigidbody2D and the animator state.
        zombie.zombie = true;
        Run(0f);
        Assert.Equal("Zombie", zombie.tag);
        Assert.NotNull(zombie.GetComponent<Rigidbody2D>());
        Assert.Equal("Zombie2", zombie.GetComponent<Animator>().state);

        // The human spawns 0.2 ahead of the zombie. The test waits until the human is destroyed,
        // then checks that both counters and the score rose.
        GameObject human = Scenes.Spawn("Lawyer", zombie.transform.position.x + 0.2f, -3f);
        Assert.True(RunUntil(() => !human));
        Assert.Equal(1, Manager.deadHumanZombie);
        Assert.Equal(1, Manager.colHumans);
        Assert.InRange(Manager.score, 13, 15);
    }

    [Fact]
    public void CarPassesAcceleratingAndRunsHumansOver()
    {
        Game();
        AutoAI car = Scenes.Spawn("car", -2f, -2.7f).GetComponent<AutoAI>();
        GameObject human = Scenes.Spawn("Lawyer", 1.5f, -2.7f);
        Run(0f);
        // Speed is read after one zero-length step to give the baseline for the acceleration
        // check.
        float speed = car.Speed;

        Assert.True(RunUntil(() => !human));
        Assert.True(car.Speed > speed);
        Assert.NotNull(GameObject.Find("blood(Clone)"));
        // The car has to overtake the player and later be removed while the player stays enabled,
        // so passing cars do not kill the player.
        Assert.True(RunUntil(() => car.transform.position.x > Player.transform.position.x));
        Assert.True(RunUntil(() => !car));
        Assert.True(Player.enabled);
    }

    [Fact]
    public void BossBusCatchesUpFallsBackAndRunsThePlayerDown()
    {
        Game();
        GameObject bus = Scenes.Spawn("autobus", -3f, -2.7f);

        // Three phases in order: the bus reaches the player, drops behind, then disables the
        // player. The last wait is given 10f.
        Assert.True(RunUntil(() => bus.transform.position.x >= Player.transform.position.x));
        Assert.True(RunUntil(() => bus.transform.position.x < Player.transform.position.x));
        Assert.True(RunUntil(() => !Player.enabled, 10f));
        Assert.True(bus.transform.position.y < -2.7f);
        Assert.Equal("DEAD!", Player.LifeGosha.text);
    }

    [Fact]
    public void BrokenBlockDropsItsPieceWhichKillsHumans()
    {
        Game();
        GameObject block = Scenes.Spawn("concrete block2", 3f, -3f);
        // Enabling BlocksDestroy breaks the block within a zero-length step. The piece appears 1.1
        // to the left, at x=1.9, compared to 3 decimals.
        block.GetComponent<BlocksDestroy>().enabled = true;
        Run(0f);
        Assert.False(block);
        GameObject piece = GameObject.Find("block piece(Clone)");
        Assert.Equal(3f - 1.1f, piece.transform.position.x, 3);
        Transform fragment = piece.transform.Find("fragment");
        Vector3 start = fragment.position;

        // A human standing at the piece's x must die for 1 point, and the fragment child must have
        // moved vertically.
        GameObject human = Scenes.Spawn("Lawyer", piece.transform.position.x, -3f);
        Assert.True(RunUntil(() => !human));
        Assert.Equal(1, Manager.score);
        Assert.NotEqual(start.y, fragment.position.y);
    }

    [Fact]
    public void FatExplosionKillsBreaksAndThrowsFat()
    {
        Game();
        GameObject thick = Scenes.Spawn("Thick01", 2f, -3f);
        GameObject human = Scenes.Spawn("Lawyer", 2.3f, -3f);
        GameObject block = Scenes.Spawn("concrete block2", 1.7f, -3f);
        Run(0f);

        // Activating the Explosion child sets off the blast. The human at 2.3 and the block at 1.7
        // must both be gone after 0.1 seconds.
        thick.transform.Find("Explosion").gameObject.SetActive(true);
        Run(0.1f);

        Assert.True(LoggedStart("sound FattyExplosion", " on Explosion"));
        Assert.False(human);
        Assert.False(block);
        Assert.True(Manager.colOtherHumanFromExplosion > 0);
        Assert.Equal("thick_boom", thick.GetComponent<Animator>().state);
        Assert.NotNull(GameObject.Find("BoomThick(Clone)"));

        // SendMessage calls these methods by name. Afterwards the explosion counter is back to 0
        // and the thick object is removed.
        thick.SendMessage("ZeroExposionCol");
        thick.SendMessage("DestroyAnimationObject");
        Run(0f);
        Assert.Equal(0, Manager.colOtherHumanFromExplosion);
        Assert.False(thick);
    }

    [Fact]
    public void MeatLandsAndDebrisFarBehindIsRemoved()
    {
        Game();
        GameObject meat = Scenes.Spawn("meat1", 2f, -3f);
        // The coin and the puddle at x=-9.5 must be removed while the puddle at x=-5 survives, so
        // the removal line lies between those positions.
        GameObject far = Scenes.Spawn("coin", -9.5f, -3f);
        GameObject near = Scenes.Spawn("puddle", -5f, -3f);
        GameObject farPuddle = Scenes.Spawn("puddle", -9.5f, -3f);
        Run(1.5f);
        float landed = meat.transform.position.y;
        Run(0.2f);

        Assert.True(meat);
        Assert.Equal(landed, meat.transform.position.y);
        Assert.False(far);
        Assert.False(farPuddle);
        Assert.True(near);
    }

    [Fact]
    public void FearAndHornSoundsPlayWhileSeen()
    {
        Game();
        Scenes.Spawn("Girl01", 2f, -3f);
        Scenes.Spawn("Lawyer", 2f, -3.8f);
        // Zeroing timerAutoPick lets the car act from the start of the 9.5-second run.
        Scenes.Spawn("car", -8f, -2.5f).GetComponent<AutoPick>().timerAutoPick = 0f;

        Run(9.5f);

        Assert.True(LoggedStart("sound fearGirl", " on SoundGirl"));
        Assert.True(LoggedStart("sound fearMan", " on SoundMan"));
        // Either a horn or a brakes sound on the car is accepted.
        Assert.True(Logged("sound horn on car(Clone)") || Logged("sound brakes on car(Clone)"));
    }

    [Fact]
    public void DrawOrderFollowsScreenHeightAndAcidStaysAboveItsHuman()
    {
        Game();
        // A lower y of -3.9 must give a higher sortingOrder than y=-3.
        Player.transform.position = new Vector3(0f, -3.9f, 0f);
        Run(0f);
        int low = Player.GetComponent<Renderer>().sortingOrder;
        Player.transform.position = new Vector3(0f, -3f, 0f);
        Run(0f);
        Assert.True(low > Player.GetComponent<Renderer>().sortingOrder);

        GameObject human = Scenes.Spawn("Lawyer", 2f, -3.8f);
        GameObject acid = Scenes.Spawn("Contamination", 2f, -3.5f);
        // Once parented to the human, the acid must draw exactly one order above it.
        acid.transform.parent = human.transform;
        Run(0.1f);
        Assert.Equal(human.GetComponent<Renderer>().sortingOrder + 1, acid.GetComponent<Renderer>().sortingOrder);

        // LushaU spawns a puddle offset by +0.1 in x and -0.2 in y from the acid.
        acid.SendMessage("LushaU");
        Vector3 puddle = GameObject.Find("puddle(Clone)").transform.position;
        Assert.Equal(acid.transform.position.x + 0.1f, puddle.x, 3);
        Assert.Equal(acid.transform.position.y - 0.2f, puddle.y, 3);
    }
}
