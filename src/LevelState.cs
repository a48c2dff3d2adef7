using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the end-of-level panel for one outcome: title text plus a fixed set of buttons placed at
/// fixed slots.
/// </summary>
public class LevelState : MonoBehaviour {
    public GamePlay gameplay;
    string[] TittleName = {
        "GAME WIN",
        "LEVEL COMPLETED",
        "LEVEL FAILED",
        "TIME OVER",
        "PAUSE"
    };

    /// <summary>
    /// One row per TittleName entry, same index; each holds buttonList indices in slot order, so
    /// slot i uses buttonPostion[i].
    /// </summary>
    int[][] levelStateButtonList = {
        new int[] { 4, 0, 1, 2 },
        new int[] { 4, 0, 1, 3 },
        new int[] { 4, 0, 1, 2},
        new int[] { 4, 0, 1, 2},
        new int[] { 5, 0, 1, 2}
    };
    [SerializeField]
    Text tittleText;
    [SerializeField]
    Text score;

    public GameObject[] buttonList;
    public GameObject[] buttonPostion;
    public Transform[] parents;
    void Start() {

    }

    /// <summary>
    /// j must be 0..4, matching both TittleName and levelStateButtonList, or the lookup throws.
    /// </summary>
    public void updateLevelState(int j = 0) {
        tittleText.text = TittleName[j];

        // Hide every button first so only the row's buttons stay visible when switching outcomes.
        for (int i = 0; i < buttonList.Length; i++) {
            buttonList[i].SetActive(false);
        }
        for (int i = 0; i < levelStateButtonList[j].Length; i++) {
           
            // The first two slots go under parents[0], the rest under parents[1]; reparent before
            // moving so the world position set below holds.
            if (i < 2) {
                buttonList[levelStateButtonList[j][i]].transform.parent = parents[0];
            }
            else {
                buttonList[levelStateButtonList[j][i]].transform.parent = parents[1];
            }

            buttonList[levelStateButtonList[j][i]].SetActive(true);
            buttonList[levelStateButtonList[j][i]].transform.position = buttonPostion[i].transform.position;
        }
        this.transform.GetComponent<AnimationControl>()._animator();
    }

}
