using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts a fresh player with its own PlayerPrefs folder, no input held, no ad ready and no bill paid,
    /// the same random numbers, and collects the errors the game logs.</summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        protected readonly List<string> Errors = new List<string>();

        protected GameTest()
        {
            Debug.unityLogger.logEnabled = false;
            Player.Reset(DataPath);
            foreach (var input in new[] { typeof(Input), typeof(CnControls.CnInputManager), typeof(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager), typeof(ETCInput) })
                foreach (var field in input.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                    field.FieldType.GetMethod("Clear")?.Invoke(field.GetValue(null), null);
            SDKManager.Instance().TestSetRewardAdReady(false);
            SDKManager.Instance().TestPayNextBill(false);
            UnityEngine.Random.InitState(1);
            Application.logMessageReceived += OnLog;
        }

        void OnLog(string message, string stack, LogType type)
        {
            if (type == LogType.Exception || type == LogType.Error) Errors.Add(type + ": " + message + "\n" + stack);
        }

        /// <summary>Closes the player as at the end of a run and opens it again on the same saved data.</summary>
        protected void Restart()
        {
            Player.Quit();
            Player.Reset(DataPath);
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            try { Directory.Delete(DataPath, true); } catch (IOException) { }
        }
    }
}
