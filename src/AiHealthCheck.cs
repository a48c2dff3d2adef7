/*
 * Polls an enemy's health once a second, starting two seconds after Start. On death it reports to
 * the UI manager, hides the minimap marker and stops itself. GamePlay turns the health sprite on
 * when this enemy's row is activated.
 */
using UnityEngine;
using Invector;
public class AiHealthCheck : MonoBehaviour {

	[SerializeField]
	v_SpriteHealth _spriteHealth;
	private bool iAmDead = false;
	private v_AIController _v_aicontroller;
	private UI_Manager _uiManager;
	// Use this for initialization
	void Start () {
		_v_aicontroller = GetComponent<Invector.v_AIController>();
		InvokeRepeating("checkHealth", 2f , 1f);
		_uiManager = FindObjectOfType (typeof(UI_Manager)) as UI_Manager;
		}
	
	void checkHealth () {
		if (_v_aicontroller.currentHealth <= 0) {
			_uiManager.EnemyDown();
			GetComponent<bl_MiniMapItem>().HideItem();
			print ("Hide");
			GetComponent<AiHealthCheck>().enabled=false;
			// Disabling the component does not stop InvokeRepeating, so the repeat is cancelled
			// here to make EnemyDown fire only once.
			CancelInvoke("checkHealth");
		}
	}

	public void enableHelathSprite() {
		_spriteHealth.enabled = true;
	}
	
	public void disableHelathSprite() {
		_spriteHealth.enabled = false;
	}
}
