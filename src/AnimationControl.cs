using UnityEngine;

/// <summary>
/// Replays the panel's Animator from its start; LevelState calls it after laying the panel out.
/// </summary>
public class AnimationControl : MonoBehaviour {

	public void _animator () {
		GetComponent<Animator>().Rebind();
	}
}
