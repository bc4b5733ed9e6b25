using UnityEngine;

public class Level_Manager : MonoBehaviour {
	public int level;
	public int score;
	public int moneyGosha;
	
	//counters
	public int colHumans;
	public int colKislota;
	public int coundUseKislota;
	public int colOtherHumanFromExplosion;
	public int deadHumanZombie;
	public int deadHumanKatok;
	public int colVelosiped;
	public int colBabul;
	public int colTolstak;
	public int colZombieFromPolicay;
	public int colJumpRab;
	public int colTramplin;
	public int colBetonBlock;
	public int colConus;
	
	//settings from the menu
	public int sound;
	public int music;
	
	//upgrades
	public bool upgradePointsX2;
	public bool upgradeMoneyX2;
	public bool scenarioAuto;
	
	public GameObject Contamination;
	
	//Sounds
	public AudioClip HulkTransform;
	public AudioClip KatokSound;
	public AudioClip getCoins;
	public AudioClip MaleDeath;
	public AudioClip FemaleDeath;
	public AudioClip FattyBaseExplosion;
	public AudioClip[] FattyExplosion = new AudioClip[3];
	public AudioClip[] fearGirl = new AudioClip[3];
	public AudioClip[] fearMan = new AudioClip[3];
	
	void Awake () {
		//MainMenu writes "sound" and "music" on its first launch, both on until then
		sound = PlayerPrefs.GetInt("sound", 1);
		music = PlayerPrefs.GetInt("music", 1);
		
		//Playerprefs for upgrade bonuses, base values on first launch
		if (!PlayerPrefs.HasKey("HulkDuration")) {
			PlayerPrefs.SetFloat("HulkDuration", 5f);
			PlayerPrefs.SetFloat("KatokDuration", 5f);
			PlayerPrefs.SetInt("KatokLife", 3);
			PlayerPrefs.SetFloat("AccelerationEnergy", 20f);
		}
	}
}
