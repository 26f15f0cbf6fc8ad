/*
 * Loads the scene at build index 1 asynchronously on Start and copies its progress to the slider
 * each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    private float maxTime = 1f;

    private AsyncOperation Async;
    private float curTime = 0f;

    public Slider sld;

    void Start()
    {
        ResetLoading();
    }

    void Update()
    {
        // Reads progress from the operation started in ResetLoading.
        SetProcess(Async.progress);
    }

    public void ResetLoading()
    {

        Async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(1);
        sld.value = 0f;
        curTime = 0f;
    }

    public void SetProcess(float t)
    {
       
       
        sld.value = t;                //每帧 把 t 赋值给 slider 当前数值
       
    }
}
