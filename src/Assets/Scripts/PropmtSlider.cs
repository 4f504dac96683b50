/*
 * Moves a UI slider's value up from 0 to 1 and back down, over and over, and plays a prompt sound
 * around calls to UIManager.ContrlBGM. Start and OnEnable both start SlideRoutine. SetPlayPrompt,
 * for numbers below 3, calls ContrlBGM(0), plays the AudioSource clip and calls ContrlBGM(1) after
 * the clip's length. OnDisable stops a prompt that is still playing and calls ContrlBGM(1) as
 * well.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// Attaches to a slider to lerp it from 0 to 1.  
/// </summary>
public class PropmtSlider : MonoBehaviour
{
    private Slider slide;
    public float lerperTime = 1.25f;
    AudioSource prompt;

    // Use this for initialization
    void Start()
    {
        prompt = GetComponent<AudioSource>();
        slide = GetComponent<Slider>();
        StartCoroutine(SlideRoutine());
    }

    private void OnEnable()
    {
        StartCoroutine(SlideRoutine());
    }

    private void Update()
    {

    }

    IEnumerator SlideRoutine() //进度条走完的一个周期
    {
        while (true)
        {
            float val = 0;
            // Each frame adds deltaTime/lerperTime; at 60 fps and 1.25 s that is about 0.0133, so
            // one sweep takes about 1.25 s.
            while (val <= 1) //进度条增长到终点
            {
                val += Time.deltaTime / lerperTime;
                // OnEnable runs before Start, so slide may not be assigned yet on the first
                // frames.
                if (slide != null)
                {
                    slide.value = val;
                }
                yield return new WaitForEndOfFrame();
            }

            while (val > 0) //进度条回到顶点
            {
                val -= Time.deltaTime / lerperTime;
                slide.value = val;
                yield return new WaitForEndOfFrame();
            }
        }
    }
    /// <summary>
    /// 方法回调，主题背景音乐播放提示音
    /// </summary>
    public void SetPlayPrompt(int playPromptNumber)
    {
        if (playPromptNumber < 3)
        {
            UIManager.Instance.ContrlBGM(0);
            prompt = GetComponent<AudioSource>();
            StartCoroutine(PlayPrompt());
        }
    }
    IEnumerator PlayPrompt()
    {
        prompt.Play();
        // Waits in scaled time for the clip's full length before the second ContrlBGM call.
        yield return new WaitForSeconds(prompt.clip.length);
        UIManager.Instance.ContrlBGM(1);
    }
    private void OnDisable()
    {
        if (prompt.isPlaying)
        {
            prompt.Stop();
            UIManager.Instance.ContrlBGM(1);
        }
    }

}
