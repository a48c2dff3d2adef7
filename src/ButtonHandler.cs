/*
 * Routes UI button presses to game actions, with the part of the pressed object's name after its
 * first underscore picking the case. Panels are shown by index through UI_Manager and scenes
 * change through the scene loader. Pause toggles enemy NavMesh agents through GamePlay, so pause
 * and resume must come in pairs.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonHandler : MonoBehaviour {

	private int[] panelsToShow;
	private UI_Manager uiManager;
	private bl_SceneLoader loader;
	private GamePlay _gamePlay;
	private Invector.v_AIController _v_AIController;
	private AD Ad;
	
	// Use this for initialization
	void Start () {
		uiManager = GetComponent<UI_Manager>();
		loader = FindObjectOfType (typeof(bl_SceneLoader)) as bl_SceneLoader;
		_gamePlay = GetComponent<GamePlay>();
		Ad = (AD)GetComponent (typeof(AD));
		}

	public void buttonDownEvent (BaseEventData eventData){

		if(eventData.selectedObject==null){
			return;
		}
		// A name such as "Btn_PAUSE" splits into "Btn" and "PAUSE"; only the second token is
		// matched, and the match is case sensitive.
		string[] ObjName = eventData.selectedObject.name.Split ('_');

		switch (ObjName[1]) {
		case "PAUSE":
				Ad.ShowInterstitial();
				uiManager.gameUI[2].GetComponent<LevelState>().updateLevelState(4);
				panelsToShow = new int[] {2};
				uiManager.SetActiveItem (panelsToShow);
				// Toggles each spawned enemy's NavMeshAgent; RESUME toggles it back after a short
				// delay.
				EnmeyAiDisableNavMesh ();
				if (_gamePlay.MainCar.activeSelf)
					_gamePlay.MainCar.transform.GetChild(3).gameObject.SetActive(false);
				Time.timeScale = 0f;
			break;
		case "RESUME":
				panelsToShow = new int[] {0,1,5};
				uiManager.SetActiveItem (panelsToShow);
				if (_gamePlay.MainCar.activeSelf)
					_gamePlay.MainCar.transform.GetChild(3).gameObject.SetActive(true);
				// Time must run again before the delayed call, since Invoke counts scaled time and
				// would not fire at a time scale of zero.
				Time.timeScale = 1f;
				Invoke ("EnmeyAiDisableNavMesh", 0.2f);
				req_ad ();
				Ad.RequestInterstitial();
			break;
		case "LEVEL":
				Time.timeScale = 1f;
				// Flying_Camera reads UINumber to pick its first mount in the selection scene.
				PlayerPrefs.SetInt ("UINumber", 1);
				loader.LoadLevel("LevelSelection");
			break;
		case "MAINMENU":
				Time.timeScale = 1f;
				loader.LoadLevel("MainMenu");
			break;
		case "NEXT":
				// GamePlay reads CurrentLevel when the reloaded scene starts, so this advances
				// play by one level.
				PlayerPrefs.SetInt ("CurrentLevel",_gamePlay.currentLevel+1);
				loader.LoadLevel(Application.loadedLevelName);
			break;
		case "RETRY":
				Time.timeScale = 1f;
				loader.LoadLevel(Application.loadedLevelName);
			break;
		case "ACCEPT":
				panelsToShow = new int[] {0,1,5};
				uiManager.SetActiveItem (panelsToShow);
				req_ad ();
			break;
		case "FStart":
				panelsToShow = new int[] {0,1,5};
				uiManager.SetActiveItem (panelsToShow);
				Time.timeScale = 1f;
				StartCoroutine (_gamePlay.switchFx());
			break;
		case "CONTINUE":
				Time.timeScale = 1f;
			break;
		case "RESPAWN":
				Time.timeScale = 1f;
				loader.LoadLevel(Application.loadedLevelName);
			break;
		case "GO":
				panelsToShow = new int[] {0,1};
				uiManager.SetActiveItem (panelsToShow);

				Time.timeScale = 1f;
			break;
		case "Intro":
                uiManager.IntroState();
			break;
		default:
		      break;
		}
	}
	
	public void buttonUpEvent (BaseEventData eventData){
		
		if(eventData.selectedObject==null){
			return;
		}
		string[] ObjName = eventData.selectedObject.name.Split ('_');

	}

	void pasuedelay () {
		Time.timeScale =0f;
	}
	void req_ad () {
	}

	public void EnmeyAiDisableNavMesh () {
		_gamePlay.DisableAINavMesh();
	}
}
