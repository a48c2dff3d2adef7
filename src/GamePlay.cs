/*
 * Builds a level at scene start and runs the switch from car to on-foot play. Start reads the
 * chosen player, weapon and level from PlayerPrefs and spawns the inactive player and the car at
 * the saved checkpoint. It then spawns enemies row by row from LevelData tables. Enemy arrays use
 * one slot per table cell, so DisableAINavMesh and EnableAiScript walk the same grid to find each
 * enemy. switchFx, started from the UI, hides the car and activates the player in its place.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using Invector.CharacterController;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {

	public static bool GameStart = false;
	
	
	
	[HideInInspector]
	public GameObject MainPlayer;
	[HideInInspector]
	public GameObject MainCar;
	public GameObject[] Enmey;
	public GameObject[] EnmeyTrigger;
	bl_MiniMap miniMap;
	GameObject _MiniMap;
	LevelData _levelData;
	UI_Manager _uiManger;
	weaponL weaponList;
	switchControll _switchControl;
	CameraController _camerControl;

    public vThirdPersonController cc;

	[HideInInspector]
	public int currentPlayerN = 0;
	private int currentWeaponN = 0;

	private	bool GameRun = false;

	[HideInInspector]
	public int currentLevel = 0;
	[HideInInspector]
	public int currentPostion = 0;
	[HideInInspector]
	public int suffleLevel = 0;
	[HideInInspector]
	public int EnemyN = 1;
	/// <summary>
	/// Set in Awake so other scripts can reach this instance from their Start.
	/// </summary>
	public static GamePlay manager;
	public TimeType timeType = TimeType.timeDecrease;
	
	
	public enum TimeType{
		timeIncrease ,
		timeDecrease
	}
	
	Vector3 spawnPosition;
	Quaternion spawnRotation;

	void Awake () {
		manager = this;

	}
	
	// Use this for initialization
	void Start () {
		currentPlayerN = PlayerPrefs.GetInt ("mainPlayer");
		currentWeaponN = PlayerPrefs.GetInt ("mainWeapon");
		_levelData = GetComponent<LevelData>();
		_uiManger =  GetComponent<UI_Manager>();
		_camerControl = GetComponent<CameraController>();
		_switchControl = GetComponent<switchControll>();

		LoadGameAssets();
	}
	void LoadGameAssets () {
		currentLevel = PlayerPrefs.GetInt ("CurrentLevel");
		// Checkpoint key per player and level: player 2 on level 3 reads "2Level3", and a missing
		// key gives 0.
		currentPostion = PlayerPrefs.GetInt (currentPlayerN+"Level"+currentLevel);
		// Health is written as 100 and read back below, so each load starts the player at full
		// health.
		PlayerPrefs.SetFloat("Player"+currentPlayerN+"Health",100f);
		Debug.Log ("currentPlayerN "+currentPlayerN + "currentWeaponN "+currentWeaponN + "\ncurrentLevel "+currentLevel + " currentPostion "+currentPostion);
		// Levels are indexed from 1 here, so level 3 reads shuffle entry 2.
		suffleLevel = _levelData._levelSuffle[currentLevel-1];
		Debug.Log ((currentLevel-1) +"  "+PlayerPrefs.GetInt ("Player"+(currentPlayerN+1)+"Level"));
        // The spawn point is the child of playerPosition whose index the table gives for this
        // shuffle and checkpoint.
        spawnPosition = _levelData.playerPosition.transform.GetChild (_levelData._PlayerPosition[suffleLevel][currentPostion]).transform.position;
		spawnRotation = _levelData.playerPosition.transform.GetChild (_levelData._PlayerPosition[suffleLevel][currentPostion]).transform.rotation;


		
		MainPlayer = Instantiate(Resources.Load("PlayerWithWeapons/player"+(currentPlayerN)),spawnPosition,spawnRotation) as GameObject;
		cc = MainPlayer.GetComponent<vThirdPersonController>();
		cc.currentHealth = PlayerPrefs.GetFloat ("Player"+(currentPlayerN)+"Health");
		// The player stays inactive while the car is driven; switchFx activates it.
		MainPlayer.SetActive (false);
		
		PlayerC tempPlayerC = MainPlayer.GetComponent<PlayerC> ();
		
		// setHitValue is called with column j for every row, so for each column the last row's
		// value is the one set last.
		for (int i=0; i < _levelData._HitPercentagePlayer[suffleLevel].GetLength (0); i++) {
			for (int j=0; j < _levelData._HitPercentagePlayer[suffleLevel].GetLength (1); j++) {
					tempPlayerC.setHitValue (j, _levelData._HitPercentagePlayer[suffleLevel][i,j]);
			}
		}
		

		//load game vehecle
		MainCar = Instantiate(Resources.Load("Cars/PlayerCar"+PlayerPrefs.GetInt ("car")),spawnPosition,spawnRotation) as GameObject;

		// The scene's mobile controls and the vehicle camera are both pointed at the new car.
		MobileInput _mi =(MobileInput) FindObjectOfType (typeof(MobileInput));
		_mi.vehicleInput = MainCar.GetComponent< EVP.VehicleStandardInput>();
		_camerControl.carCamTarget(MainCar.transform);
		
		GameStart = true;
		
		


		LoadingEnemy ();
		

	}
	
	public void LoadingEnemy (){
		EnemyN = _levelData._EnemyPosition[_levelData._levelSuffle[suffleLevel]].Length;
		Enmey = new GameObject[EnemyN];
		EnmeyTrigger = new GameObject[EnemyN];
		// count advances for every cell, spawned or not, so an enemy's slot is row*columns+column
		// and rows before the checkpoint stay empty. The navmesh and AI methods rely on this
		// layout.
		int count = 0;
		int spawnedEnemies = 0;
		for (int i=0; i < _levelData._EnemyPosition[suffleLevel].GetLength (0); i++) {
			for (int j=0; j < _levelData._EnemyPosition[suffleLevel].GetLength (1); j++) {
				if (i >= currentPostion){
					spawnPosition = _levelData.enemyPosition.transform.GetChild (_levelData._EnemyPosition[suffleLevel][i,j]).transform.position;
					spawnRotation = _levelData.enemyPosition.transform.GetChild (_levelData._EnemyPosition[suffleLevel][i,j]).transform.rotation;
					Enmey[count] = Instantiate(Resources.Load("EnmeyWithWeapon/EnemyAI"+_levelData._EnemyToLoad[suffleLevel][i,j]),spawnPosition,spawnRotation) as GameObject;
					
					spawnPosition = _levelData.enemyPosition.transform.GetChild ( _levelData._EnemyPosition[suffleLevel][i,j]).transform.position;
					spawnRotation = _levelData.enemyPosition.transform.GetChild (_levelData._EnemyPosition[suffleLevel][i,j]).transform.rotation;
					// Each enemy gets a trigger collider prefab at its own spawn point.
					EnmeyTrigger[count] = Instantiate(Resources.Load("SceneCollider/BG_"+0+"_"+0),spawnPosition,spawnRotation) as GameObject;
					
					
					
					PlayerC tempPlayerC = Enmey[count].GetComponent<PlayerC> ();
					
					// Enemy hit values come from row i of the enemy table, for as many columns as
					// the player table has.
					for (int l=0; l < _levelData._HitPercentagePlayer[suffleLevel].GetLength (1); l++) {
						tempPlayerC.setHitValue(l, _levelData._HitPercentageEnemy[suffleLevel][i,l]);
						Debug.Log (_levelData._HitPercentageEnemy[suffleLevel][i,j]);
					}

					spawnedEnemies++;
				}
				count++;
			}
		}

		// Only enemies actually spawned are counted for the UI.
		_uiManger.updateEnemyLength(spawnedEnemies);
	}

	public void LoadCollider () {
		currentPostion = PlayerPrefs.GetInt (currentPlayerN+"Level"+currentLevel);
		// Uses the first enemy cell's point; the prefab name follows the level, so level 3 loads
		// SceneCollider/BG_0_2.
		spawnPosition = _levelData.enemyPosition.transform.GetChild (_levelData._EnemyPosition[suffleLevel][0 , 0]).transform.position;
		spawnRotation = _levelData.enemyPosition.transform.GetChild (_levelData._EnemyPosition[suffleLevel][0 , 0]).transform.rotation;
		Debug.Log (_levelData._EnemyPosition[suffleLevel][0 , 0]);
		Instantiate(Resources.Load("SceneCollider/BG_"+0+"_"+(currentLevel-1)),spawnPosition,spawnRotation) ;
	}
	

	/// <summary>
	/// Flips each spawned enemy's NavMeshAgent on or off rather than forcing a state, so pausing
	/// and resuming must come in pairs.
	/// </summary>
	public void DisableAINavMesh () {
		int _EnemyCounter = 0;
		
		// Re-reading the checkpoint keeps the skipped rows the same as when enemies were spawned.
		currentPostion = PlayerPrefs.GetInt (currentPlayerN+"Level"+currentLevel);
		
		for (int i=0; i < _levelData._EnemyPosition[suffleLevel].GetLength (0); i++) {
			for (int j=0; j < _levelData._EnemyPosition[suffleLevel].GetLength (1); j++) {
				if (i >= currentPostion){
					if (Enmey[_EnemyCounter].GetComponent<NavMeshAgent>() != null){
						bool NavMeshCheck = Enmey[_EnemyCounter].GetComponent<NavMeshAgent>().enabled;
						Enmey[_EnemyCounter].GetComponent<NavMeshAgent>().enabled =!NavMeshCheck;
					}
					
				}
					_EnemyCounter++;
			}
		}
	}

	/// <summary>
	/// Wakes only the enemies in the checkpoint's row, turning on their AI, health polling and
	/// health sprite.
	/// </summary>
	public void EnableAiScript () {
		int _EnemyCounter = 0;
		
		currentPostion = PlayerPrefs.GetInt (currentPlayerN+"Level"+currentLevel);
		
		for (int i=0; i < _levelData._EnemyPosition[suffleLevel].GetLength (0); i++) {
			for (int j=0; j < _levelData._EnemyPosition[suffleLevel].GetLength (1); j++) {
				if (i == currentPostion){
					Enmey[_EnemyCounter].GetComponent<Invector.v_AIController>().enabled = true;
					Enmey[_EnemyCounter].GetComponent<AiHealthCheck>().enabled = true;
					Enmey[_EnemyCounter].GetComponent<AiHealthCheck>().enableHelathSprite();
					}
					_EnemyCounter++;
			}
		}
	}



	public void ShowFightMsg () {
		_uiManger.ShowFightStartMsg ();
	}
	

	public void disableAllTrigger () {
		for (int i=0; i < EnmeyTrigger.Length; i++) {
			EnmeyTrigger[i].SetActive (false);
		}
	}

	/// <summary>
	/// Runs only while panel 2, the one PAUSE shows, is hidden: the car's audio and child 3 go off
	/// and the fight message shows.
	/// </summary>
	public void switchPlayer () {


		if (!_uiManger.gameUI[2].activeSelf) {
			Debug.Log ("_camerControl");
			MainCar.GetComponent<EVP.VehicleAudio>().enabled = false;
			MainCar.transform.GetChild(3).gameObject.SetActive(false);
			_uiManger.ShowFightStartMsg ();
		}
	}
    public IEnumerator switchFx()
    {
        // The explosion effect removes itself after 1.8 s, and the swap runs 0.1 s after it
        // appears.
        GameObject FX = Instantiate(Resources.Load("FX/PlasmaExplosionEffect"), MainCar.transform.position, Quaternion.identity) as GameObject;
        Destroy(FX, 1.8f);
        yield return new WaitForSeconds(0.1f);
		_switchControl.swapPlayer();
		_uiManger.switchMiniMapTarget ();
		MainCar.SetActive(false);
		_camerControl.swapCamera();
		MainPlayer.SetActive(true);
		
		MainPlayer.GetComponent<PlayerC> ().activeCollider();
		
		// The player takes the car's last position, since the car has only been deactivated, not
		// moved.
		MainPlayer.transform.position = MainCar.transform.position ;



		yield return new WaitForSeconds(.1f	);
		
		MainPlayer.GetComponent<PlayerC> ().activeCollider();
		

		
		// Health is reloaded from PlayerPrefs, which LoadGameAssets set to 100.
		cc.currentHealth = PlayerPrefs.GetFloat ("Player"+(currentPlayerN)+"Health");
	}
}
