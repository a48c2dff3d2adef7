/*
 * Scrolls the renderer's main texture sideways. A coroutine sets playTexture after playDelay
 * seconds, and from then on Update sets the offset each frame from the elapsed time.
 */
using UnityEngine;
using System.Collections;

public class textureOffset : MonoBehaviour {

    [SerializeField] float scrollSpeed = 0.5f;
    [SerializeField] float playDelay = 0.5f;
    Renderer rend;
    bool playTexture;
	// Use this for initialization
	void Start () {
        rend = GetComponent<Renderer>();
        StartCoroutine(offsetTexture());
    }
	
    IEnumerator offsetTexture()
    {
        yield return new WaitForSeconds(playDelay);
        playTexture = true;
        Debug.Log(playDelay);
    }
	// Update is called once per frame
	void Update () {
        if(playTexture)
        {
            // With the defaults, at Time.time 2.5 the offset is (2.5 - 0.5) * 0.5 = 1.0, applied
            // as -1.0 on the x axis.
            float offset = (Time.time - playDelay) * scrollSpeed;
            rend.material.SetTextureOffset("_MainTex", new Vector2(-offset, 0f));
        }   

    }
}
