using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimateSprite : MonoBehaviour
{

    //Serialize
    public Sprite[] frames;
    /// <summary>
    /// Frame delay is 1/fps, so 24 gives about 0.042 seconds per frame.
    /// </summary>
    public int fps = 24;

    //Sample
    private int currentFrame;

    //Debug
    [SerializeField]
    [Header("Debug View")]
    private SpriteRenderer spriteRenderer;


    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    private void OnEnable()
    {
        // Runs on every enable; currentFrame is kept, so playback resumes where it stopped.
        // A loop still waiting from before a quick disable is stopped, so only one advances frames.
        StopAllCoroutines();
        StartCoroutine(DoAnimateSprite());
    }

    //Do Animation Sprite
    IEnumerator DoAnimateSprite()
    {
        //Check Length
        if (frames.Length <= 0)
            yield break;

        //Convert FPS to Second
        float waitTime = 1f / fps;

        //Loop 
        while (enabled)
        {
            //Apply Sprite
            spriteRenderer.sprite = frames[currentFrame];
            yield return new WaitForSeconds(waitTime);

            //Add Frame Index
            currentFrame++;

            //Frame Index Cycle
            if (currentFrame >= frames.Length)
            {
                // Wrap to the first frame so the animation loops.
                currentFrame = 0;
            }
        }

    }
}
