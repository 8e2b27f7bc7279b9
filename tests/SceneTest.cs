using System;
using CurvyPath.Example;
using UnityEngine;
using Xunit;

// The scripts keep static state (Instance, PlayerPrefs), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CurvyPath.Tests
{
    /// <summary>
    /// Each test sets its saved prefs, then loads the example's scene; it is unloaded afterwards.
    /// </summary>
    public abstract class SceneTest : IDisposable
    {
        protected Scene scene;

        protected SceneTest()
        {
            PlayerPrefs.DeleteAll();
        }

        protected void Load(int highScore = 0)
        {
            PlayerPrefs.SetInt("HIGHSCORE", highScore);
            scene = new Scene();
        }

        public void Dispose()
        {
            scene.activity.calls.Clear();
            scene.Unload();
        }
    }
}
