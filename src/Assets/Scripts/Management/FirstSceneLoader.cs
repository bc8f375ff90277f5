using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.Management.LevelLoading;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
namespace Vellezo.Dorvevan.Management
{
    /// <summary>
    /// Load operator for the first scene load at game start. It raises the same started and
    /// finished events as the other operators, so input is disabled meanwhile.
    /// </summary>
    public class FirstSceneLoader : MonoBehaviour, ILoadOperator
    {
        [SerializeField]
        LevelLoader levelLoader;
        [SerializeField]
        SceneChangeLoadOperator fadeOperator;
        [SerializeField]
        SceneField startingScene;

        public event EventHandler StartedLoading;

        public event EventHandler FinishedLoading;

        public IEnumerator OnStart()
        {
            // warn other classes that the load system is going to start working 
            if (StartedLoading != null)
                StartedLoading(this, null);

            // The fade is delegated to the scene-change operator, using its instant variant rather
            // than an animated one.
            yield return StartCoroutine(fadeOperator.InstantFade());
        }

        public void MarkProgress(float percent)
        {
            // no one to mark progress to
        }

        public IEnumerator OnFinish()
        {
            // The fade completes before FinishedLoading is raised, so input stays disabled until
            // it is done.
            yield return StartCoroutine(fadeOperator.OnFinish());

            // warn other classes that the load system is working again
            if (FinishedLoading != null)
                FinishedLoading(this, null);
        }

        private void Awake()
        {
        }

        private void Start()
        {
            // The starting scene is loaded only when this is the sole open scene. If more scenes
            // are already open, nothing is loaded here.
            int sceneCount = SceneManager.sceneCount;
            // starting game load
            if (sceneCount == 1)
                levelLoader.Load(startingScene, this);
        }

        private void OnValidate()
        {
        }
    }
}
