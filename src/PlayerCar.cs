/*
 * Handles what happens when the car touches triggers. Start finds the scene's GamePlay and
 * vHUDController and passes GamePlay.cc to the HUD. "TheEnd" pauses the car and fails the level.
 * Props are knocked away as in PlayerC. A "Ring" disables all triggers, pauses the car and hands
 * control over through switchPlayer.
 */
using UnityEngine;
using EVP;

public class PlayerCar : MonoBehaviour
{
    private GamePlay _gamePlay;
    private vHUDController _vHudController;

    // Use this for initialization
    void Start()
    {
        _gamePlay = (GamePlay)FindObjectOfType(typeof(GamePlay));
        _vHudController = (vHUDController)FindObjectOfType(typeof(vHUDController));
        _vHudController.UpdateHUD(_gamePlay.cc);
    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "TheEnd")
        {
            GetComponent<RigidbodyPause>().pause = true;
            UI_Manager.manager.LevelFailed();
        }

        if (collider.gameObject.tag == "RoadProps")
        {
            collider.enabled = false;
            Rigidbody propBody = collider.gameObject.AddComponent<Rigidbody>();
            propBody.mass = 100;
            propBody.drag = 0.5f;
            Destroy(collider.gameObject, 3f);
        }
        if (collider.gameObject.tag == "Ring")
        {
            // Triggers are disabled before the switch, so the ring cannot fire again while control
            // changes hands.
            GamePlay.manager.disableAllTrigger();
            GetComponent<RigidbodyPause>().pause = true;
            _gamePlay.switchPlayer();

        }


    }


}
