/*
 * Loads the scene named by LevelName in the background with activation held back, feeds the
 * progress to the slider each frame and lets the scene switch once progress passes 0.8.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviour {

   
    
    public Text loadingText;
    public string LevelName;
    public Slider loadingSlider;
    AsyncOperation asyncOper;
    private float num;
    void Start()
    {
        startLoading();
    }

    public void startLoading()
    {
        StartCoroutine(load());
    }
    IEnumerator load()
    {
        asyncOper = Application.LoadLevelAsync(LevelName);
        asyncOper.allowSceneActivation= false;
        yield return asyncOper;

    }

    void AlmostReady()
    {
        //works when loading is almost at 100%
        loadingText.text = "Almost Ready";
    }

   public void ActivateScene()
    {
        //this will load next level
        asyncOper.allowSceneActivation = true;
    }

    void Update()
    {
        
        num +=asyncOper.progress;
        loadingSlider.value = asyncOper.progress;
        // With activation held back, Unity stops progress at 0.9, so this threshold is reached
        // before loading finishes and releases the switch.
        if (asyncOper.progress > 0.8f)
        {
            
            ActivateScene();
        }
    }
}
