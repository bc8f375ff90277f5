/*
 * Saves the game through the game persistence service when the application quits. The save is
 * skipped if CanSaveNow is false, if the object is inactive in the hierarchy, or if the log
 * handler has raised its event before quitting on error.
 */
using Vellezo.Dorvevan.Management;
using UnityEngine;

namespace Vellezo.Dorvevan.Common
{
    public class OnQuitSaver : MonoBehaviour
    {
        private bool quittingOnError;
        public bool CanSaveNow { get; set; }
        private void Awake()
        {
            quittingOnError = false;
            CanSaveNow = true;
            LogHandler.BeforeQuittingOnError += LogHandler_BeforeQuittingOnError;
        }
        private void OnDestroy()
        {
            LogHandler.BeforeQuittingOnError -= LogHandler_BeforeQuittingOnError;
        }
        private void LogHandler_BeforeQuittingOnError(object sender, System.EventArgs e)
        {
            // Nothing ever resets this flag, so any later quit also skips the save.
            quittingOnError = true;
        }
        private void OnApplicationQuit()
        {
            if (gameObject.activeInHierarchy && !quittingOnError
                                             && CanSaveNow)
                GameManagementLocator.GamePersistence.Save();
        }
    }
}
