/*
 * Toggles between two control objects. If the first is active it is hidden and the second is
 * shown; otherwise the first is shown and the second hidden. Either way, the first is active after
 * the call only if it was inactive before.
 */
using UnityEngine;

public class switchControll : MonoBehaviour {

	[SerializeField] GameObject[] gameControl;

	void Start () {

	}

	void Update () {

	}

    public void swapPlayer()
    {
        if (gameControl[0].activeSelf)
        {
            gameControl[0].SetActive(false);
            gameControl[1].SetActive(true);
        }else
        {
            gameControl[0].SetActive(true);
            gameControl[1].SetActive(false);
        }
    }
}
