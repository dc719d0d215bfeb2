using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // The engine stand-in is one static world: tests run one at a time, on the shipped StreamingAssets.
    public static class TestPaths
    {
        public static void Apply()
        {
            Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            Application.persistentDataPath = NewDataDir();
        }

        // A data dir of its own for each test's save and preferences.
        public static string NewDataDir() => Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    }
}
