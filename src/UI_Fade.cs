/*
 * Fades the CanvasGroup on this object. Enabling the object resets alpha to 0, then raises it by
 * 0.05 every 0.08 seconds until it reaches 1, which is about 20 steps or 1.6 seconds.
 * FadeOutInvoke runs the same steps in reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Fade : MonoBehaviour {

    public bool FadeIn;
    public CanvasGroup Target;


    // Use this for initialization
    void Awake () {
        // The CanvasGroup on this same object replaces any Target set in the inspector, so the
        // object must have one.
        Target=GetComponent<CanvasGroup>();
    }
	
    void OnEnable()
    {
        FadeInInvoke();
    }

	public void FadeInInvoke () {

        Target.alpha = 0;
        InvokeRepeating("FadeInAnim", 0, 0.08f);
    }
    public void FadeOutInvoke()
    {
        Target.alpha = 1;
        InvokeRepeating("FadeOutAnim", 0, 0.08f);
    }

    public void FadeInAnim()
    {

        Target.alpha += 0.05f;
        if (Target.alpha >= 1)
        {
            CancelInvoke("FadeInAnim");
        }
    }
    public void FadeOutAnim()
    {
        Target.alpha -= 0.05f;
        if (Target.alpha <= 0)
        {
            CancelInvoke("FadeOutAnim");
        }
    }

}
