/*
 * Reacts to trigger contacts for the on-foot player and offers hooks that other components call.
 * OnTriggerEnter fails the level at "TheEnd", remembers the ring's parent when a "Ring" is
 * entered, and knocks away "RoadProps". The remembered ring later lets DisableCurrentCollider hide
 * the object above it. Both public collider methods pulse the "RightStickClick" virtual button,
 * and setHitValue writes damage percentages into the serialized hit boxes.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerC : MonoBehaviour {

    GameObject currentCollider;
    private GamePlay _gamePlay;
	[SerializeField] GameObject[] _hitbox;
	void Start ()
	{
	    _gamePlay = (GamePlay) FindObjectOfType(typeof(GamePlay));
	}

    void OnTriggerEnter(Collider collider)
    {
        // Only an object tagged "Player" reacts, so this component ignores every trigger when it
        // sits on an object with any other tag.
        if (this.gameObject.tag != "Player") return;
        if (collider.gameObject.tag == "TheEnd")
        {
            UI_Manager.manager.LevelFailed();
        }
        if (collider.gameObject.tag == "Ring")
        {
            // DisableCurrentCollider deactivates this stored object's parent, so a ring has to be
            // entered before that method is called.
            currentCollider = collider.gameObject.transform.parent.gameObject;

            // GamePlay runs ShowFightMsg by name 0.5 seconds after the ring is entered.
            _gamePlay.Invoke("ShowFightMsg", 0.5f);


        }

        if (collider.gameObject.tag == "RoadProps")
        {
            // Turning off the trigger keeps it from firing again, the added Rigidbody lets physics
            // push the prop aside, and the prop is destroyed 3 seconds later.
            collider.enabled = false;
            Rigidbody propBody = collider.gameObject.AddComponent<Rigidbody>();
            propBody.mass = 100;
            propBody.drag = 0.5f;
            Destroy(collider.gameObject, 3f);
        }
    }

    public void activeCollider()
    {
        // Setting Down and then Up in the same call produces a single press of the virtual button.
        CrossPlatformInputManager.SetButtonDown("RightStickClick");
        CrossPlatformInputManager.SetButtonUp("RightStickClick");
    }

    public void DisableCurrentCollider()
    {


        currentCollider.transform.parent.gameObject.SetActive(false);
        CrossPlatformInputManager.SetButtonDown("RightStickClick");
        CrossPlatformInputManager.SetButtonUp("RightStickClick");
    }

	public void setHitValue(int _index, int _percentage)
	{
		// _index must be within _hitbox, and that entry must carry a vHitBox.
		_hitbox[_index].GetComponent<vHitBox>().damagePercentage = _percentage;
	}

}
