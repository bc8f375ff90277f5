/*
 * Stores the hall of fame list as a file under the persistent data folder. Each write goes to a
 * temporary file first, which is then copied over the main file. A missing main file reads as
 * null. A read failure raises an alert with a follow-up that offers to restore from the temporary
 * copy when it exists or otherwise to delete the main file, and then rethrows as a corrupted-hall
 * exception. Each write and each restore raises HoFChanged.
 */
using Vellezo.Dorvevan.Common.Confirms;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Exceptions;
using Vellezo.Dorvevan.Interface.Localization;
using System.IO;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    public class FileHallOfFameSerializer : HallOfFameSerializer
    {
        [SerializeField]
        [Tooltip("Max number of elements in the hall of fame")]
        private int sizeLimit;

        [SerializeField]
        [Tooltip("Path to append to the usual persistenDataPath")]
        private string saveDir;

        [SerializeField]
        [Tooltip("Hall of fame file name")]
        private string fileName;

        /// <summary>
        /// Never removed here, so after each write it holds a copy of the last list written, which
        /// HoFRestore can fall back on.
        /// </summary>
        [SerializeField]
        [Tooltip("Temporary hall of fame to write, before the hall is copied to fileName")]
        private string tempFileName;

        [SerializeField]
        [Tooltip("This will create objects that read the file and retrieve serialized data")]
        private LowLevelSerializerFactory fileReaderFactory;

        [SerializeField]
        [Tooltip("This will create objects that write data on a file")]
        private LowLevelSerializerFactory fileWriterFactory;

        [Header("Error handling")]

        [SerializeField]
        private ModalConfirmFactory hofRestoreConfirmFactory;

        [SerializeField]
        private string hofCorruptedLocKey;

        [SerializeField]
        private string hofRestoreQuestionLocKey;

        [SerializeField]
        private string hofDeleteQuestionLocKey;

        [SerializeField]
        private string hofRestoreDoneLocKey;

        [SerializeField]
        private string hofDeleteDoneLocKey;

        [SerializeField]
        private string hofDeleteFailedLocKey;

        // not part of localization for now
        [SerializeField]
        private float corruptedMessageDisplayTime;

        public override int SizeLimit => sizeLimit;

        public override HallOfFameList GetCurrentHallOfFame()
        {
            // No file means there is no hall yet, which is reported as null rather than as an
            // error.
            if (!File.Exists(HoFFullPath))
            {
                return null;
            }

            var hofSerializer = new HallOfFameEntriesSerializer(fileReaderFactory.MakeLowLevesSerializer());
            try
            {
                return hofSerializer.Read(HoFFullPath);
            }
            catch (System.Exception ex)
            {
                // The alert carries HofCorruptedAskConfirm as its follow-up action, and the
                // original error is kept as the inner exception of the exception thrown next.
                AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(hofCorruptedLocKey), HofCorruptedAskConfirm, corruptedMessageDisplayTime);
                throw new HallOfFameCorruptedException("Hall of fame is corrupted.", ex);
            }
        }

        public override void WriteHallOfFame(HallOfFameList hofEntries)
        {
            // CreateDirectory does nothing when the folder already exists, so no existence check
            // is needed.
            Directory.CreateDirectory(HoFFullDir);
            var hofSerializer = new HallOfFameEntriesSerializer(fileWriterFactory.MakeLowLevesSerializer());
            // The list goes to the temporary file first, and the main file is replaced only after
            // that write returns. A serialization that throws therefore leaves the previous main
            // file as it was.
            hofSerializer.Write(HoFTempPath, hofEntries);
            File.Copy(HoFTempPath, HoFFullPath, overwrite: true);
            OnHofChanged();
        }
        private string HoFFullPath => Path.Combine(HoFFullDir, fileName);

        private string HoFTempPath => Path.Combine(HoFFullDir, tempFileName);

        private string HoFFullDir => Path.Combine(Application.persistentDataPath, saveDir);

        /// <summary>
        /// Passed to the corrupted-hall alert as its follow-up action.
        /// </summary>
        private void HofCorruptedAskConfirm()
        {
            // The presence of the temporary copy decides both the question and the action: present
            // means restore, absent means delete.
            bool isTempPresent = File.Exists(HoFTempPath);
            IConfirmData confirmData = new PlainConfirmData(isTempPresent ? hofRestoreQuestionLocKey : hofDeleteQuestionLocKey);
            var confirmAction = new UnityAction(HoFRestore);
            if (!isTempPresent)
            {
                confirmAction = new UnityAction(HoFDelete);
            }
            // IsConfirmStopped can suppress the dialog, and in that case the method does nothing
            // more.
            if (!hofRestoreConfirmFactory.IsConfirmStopped(confirmData))
            {
                var confirmInitializer = new ConfirmInitializer(confirmData)
                {
                    OkAction = confirmAction
                };
                hofRestoreConfirmFactory.MakeModalConfirm(confirmInitializer);
            }
        }

        private void HoFRestore()
        {
            // The main file is replaced with the temporary copy, which holds the last list
            // written.
            File.Copy(HoFTempPath, HoFFullPath, overwrite: true);
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(hofRestoreDoneLocKey));
            OnHofChanged();
        }

        private void HoFDelete()
        {
            // A failed delete is reported to the player and logged instead of being propagated to
            // the caller.
            try
            {
                File.Delete(HoFFullPath);
                AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(hofDeleteDoneLocKey));
            }
            catch (System.Exception ex)
            {
                AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(hofDeleteFailedLocKey));
                Debug.LogError("The Hall of Fame file could not be deleted: " + ex.Message);
            }
        }

        private void OnValidate()
        {
            sizeLimit = ValidationUtils.EnforceNotLessThan(sizeLimit, 1);
            saveDir = ValidationUtils.EnforceNotEmpty(saveDir);
            fileName = ValidationUtils.EnforceNotEmpty(fileName);
            tempFileName = ValidationUtils.EnforceNotEmpty(tempFileName);

            this.ValidateDefaultPatternScriptableObject(ref fileReaderFactory);
            this.ValidateDefaultPatternScriptableObject(ref fileWriterFactory);

            hofCorruptedLocKey = ValidationUtils.EnforceNotEmpty(hofCorruptedLocKey);
            hofRestoreQuestionLocKey = ValidationUtils.EnforceNotEmpty(hofRestoreQuestionLocKey);
            hofDeleteQuestionLocKey = ValidationUtils.EnforceNotEmpty(hofDeleteQuestionLocKey);
            hofRestoreDoneLocKey = ValidationUtils.EnforceNotEmpty(hofRestoreDoneLocKey);
            hofDeleteDoneLocKey = ValidationUtils.EnforceNotEmpty(hofDeleteDoneLocKey);
            hofDeleteFailedLocKey = ValidationUtils.EnforceNotEmpty(hofDeleteFailedLocKey);
            corruptedMessageDisplayTime = ValidationUtils.EnforceMinMax(corruptedMessageDisplayTime, 1f, 60f);
        }
    }
}
