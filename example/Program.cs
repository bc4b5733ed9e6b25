// The start: does Unity's part for one run. Builds each scene when it is loaded, runs frames at 60 per
// second, feeds the touches and keys a player would give, and prints the engine's log as it goes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

Scenes.Register();
EngineHost.LoadScene(0);
int printed = 0;
List<GameObject> spawned = new List<GameObject>();
Dictionary<GameObject, int> booms = new Dictionary<GameObject, int>();

void Run(int frames)
{
    for (int i = 0; i < frames; i++)
    {
        EngineHost.Frame(1f / 60f);
        // Unity's animator: a thick man's thick_boom sets off his explosion, and its events end it a second later.
        foreach (GameObject thick in spawned.Where(g => g && g.name == "Thick01(Clone)" && g.GetComponent<Animator>().state == "thick_boom"))
        {
            if (!booms.ContainsKey(thick))
            {
                booms[thick] = EngineHost.Frames;
                thick.transform.Find("Explosion").gameObject.SetActive(true);
            }
            else if (EngineHost.Frames - booms[thick] == 60)
            {
                thick.SendMessage("ZeroExposionCol");
                thick.SendMessage("DestroyAnimationObject");
            }
        }
        for (; printed < EngineHost.Log.Count; printed++)
        {
            if (printed == 0 || EngineHost.Log[printed] != EngineHost.Log[printed - 1])
            {
                Console.WriteLine(EngineHost.Log[printed]);
            }
        }
    }
}

Touch TouchAt(float x, float y, TouchPhase phase) =>
    new Touch { phase = phase, position = Camera.main.WorldToScreenPoint(new Vector3(Camera.main.transform.position.x + x, y, 0f)) };

// Logo: the movie plays, then the menu loads.
while (Scenes.Menu == null)
{
    Run(1);
}

// Menu: settings open, the sound goes off and on again, then the game starts.
Run(2);
foreach (string button in new[] { "Settings", "Sound", "Sound", "Play" })
{
    Scenes.Buttons[button].onClick.Invoke();
    Run(2);
    Console.WriteLine("menu: pressed " + button + ", sound " + PlayerPrefs.GetInt("sound") + ", music " + PlayerPrefs.GetInt("music"));
}

// Game: a minute of running. The road ahead is laid from the prefabs as the player goes; blocks and cars
// keep to the top lane, the player steers below it except while he is the Hulk; cars come while he is
// the roller and the Hulk.
string[] road = { "Gray_Man", "coin", "Girl01", "acid", "Babka", "coin", "conus", "Lawyer", "concrete block2", "Thick01", "products", "Policay", "working01", "coin", "bump up", "ramp", "acid", "Gray_Man" };
Player_Control player = Scenes.Player;
Level_Manager manager = Scenes.Manager;
KeyCode[] keys = { KeyCode.M, KeyCode.B, KeyCode.N, KeyCode.V, KeyCode.V };
int[] at = { 20, 25, 35, 42, 46 };
int dead = -1;
for (int frame = 1; frame <= 60 * 60 && (dead < 0 || frame - dead < 120); frame++)
{
    float t = frame / 60f;
    if (frame % 80 == 0)
    {
        string item = road[frame / 80 % road.Length];
        spawned.Add(Scenes.Spawn(item, player.transform.position.x + 4.5f, item == "concrete block2" ? -2.7f : UnityEngine.Random.Range(-3.9f, -3.0f)));
    }
    if (frame == 26 * 60 || frame == 37 * 60)
    {
        spawned.Add(Scenes.Spawn("car", player.transform.position.x - 3f, -2.7f));
    }
    // The player steers for the nearest human ahead, below the top lane unless he is the Hulk.
    GameObject prey = spawned.Where(g => g && g.tag == "Human" && g.transform.position.x > player.transform.position.x).OrderBy(g => g.transform.position.x).FirstOrDefault();
    float lane = t >= 35f && t < 40f ? -2.7f : prey ? Math.Clamp(prey.transform.position.y, -3.9f, -3.0f) : -3.45f;
    Input.touchesFed.Clear();
    Input.touchesFed.Add(TouchAt(0f, lane, frame % 60 == 0 ? TouchPhase.Began : TouchPhase.Moved));
    if (t >= 5f && t < 8f)
    {
        Input.touchesFed.Add(TouchAt(2f, -4.6f, TouchPhase.Stationary));
    }
    if (frame == 8 * 60)
    {
        Input.touchesFed.Add(TouchAt(2f, -4.6f, TouchPhase.Ended));
    }
    if (frame % (10 * 60) == 0)
    {
        Input.touchesFed.Add(TouchAt(-2f, -4.6f, TouchPhase.Began));
    }
    for (int k = 0; k < keys.Length; k++)
    {
        if (frame == at[k] * 60)
        {
            Input.keysFed.Add(keys[k]);
        }
    }
    Run(1);
    if (dead < 0 && (!player || !player.enabled))
    {
        dead = frame;
    }
    if (frame % 60 == 0)
    {
        Console.WriteLine($"status: t={t:F0}s x={(player ? player.transform.position.x : 0f):F1} speed={(player ? player.Gosha_speed : 0f):F2} score={manager.score} humans={manager.colHumans} coins={manager.moneyGosha} acid={manager.colKislota} {player.LifeGosha.text}");
    }
}
Console.WriteLine($"summary: score {manager.score}, humans {manager.colHumans}, coins {manager.moneyGosha}, acid used {manager.coundUseKislota}, cones {manager.colConus}, ramps {manager.colTramplin}, blocks {manager.colBetonBlock}, {(dead < 0 ? "alive" : "dead")}");
Application.Quit();
Run(1);
