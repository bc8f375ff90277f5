/*
 * Checks saving, loading, hall-of-fame recovery and dialogue item grants in a game started from
 * its first scene. Each test instance gets its own temporary data from Stage.TempData and releases
 * it in Dispose. Each test begins with StartTests.StartGame and then works on the GamePersistence
 * it returns. The hall-of-fame test goes through the AlertBox and the ModalConfirm as a player
 * would, clicking continue and then ok.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Dorvevan.Tests.Management;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.HallOfFame;
using Vellezo.Dorvevan.Host;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Exceptions;
using Vellezo.Dorvevan.Management.Persistence.Serializers;
using Xunit;
using static Dorvevan.Tests.Equipment.ShopScene;

namespace Dorvevan.Tests.Startup
{
    // The Game Management's and the player's parts of the first scene, from the start.
    public class ManagementTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets fresh temporary data.
        /// </summary>
        private readonly IDisposable data = Stage.TempData();

        public void Dispose() => data.Dispose();

        [Fact]
        public void TheStartsPlayerWhoLostHisShieldIsSavedAndLoadedBackWithoutIt()
        {
            var persistence = StartTests.StartGame();
            persistence.Reset();
            var player = PlayerLocator.GetPlayer();
            Frames.Step();
            // as a thrown javelin that sticks in it takes it in battle
            player.Inventory.Shield.Clear();

            persistence.Save();
            persistence.Reset();
            persistence.Load();

            // Loading completes over frames, so the test steps until the shield is gone rather
            // than checking at once. The gladius check shows that the rest of the kit came back.
            Stage.StepUntil(() => player.Inventory.Shield.HeldShield == null);
            Assert.Equal("gladius", player.Inventory.Weapon.HeldWeapon.ItemId);
        }

        [Fact]
        public void ADamagedHallOfFameIsRestoredFromItsCopyOnceThePlayerConfirms()
        {
            var persistence = StartTests.StartGame();
            var hof = (HallOfFameSerializer)GameObject.Find("Player").GetComponent<PlayerHallOfFameHandler>().Get("hallOfFameSerializer");
            hof.WriteHallOfFame(new HallOfFameList(new List<HallOfFameEntry> { HallOfFameTests.Entry("Gaius", 5000) }));
            // A valid hall with one entry is written first, and then its file is overwritten with
            // text that is not valid JSON, so Reset meets a damaged hall.
            File.WriteAllText(Path.Combine(Application.persistentDataPath, FirstScene.SaveDir, "halloffame.json"), "{ broken");
            var alerts = GameObject.Find("AlertBox").GetComponent<AlertBox>();
            var alertText = (Text)alerts.Get("text");
            var continueButton = (Button)alerts.Get("continueButton");

            // the main menu's new game reads the hall
            Assert.Throws<HallOfFameCorruptedException>(() => persistence.Reset());
            Assert.Equal("HOF_CORRUPTED", alertText.text);
            // The continue button only becomes interactable after some frames, so the test steps
            // until then before clicking.
            Stage.StepUntil(() => continueButton.interactable);
            Click(continueButton);
            var confirm = GameObject.Find("ModalConfirm(Clone)").GetComponent<ModalConfirm>();
            Assert.Equal("HOF_RESTORE_QUESTION", ((Text)confirm.Get("questionText")).text);
            Click((Button)confirm.Get("okButton"));

            Assert.Equal("HOF_RESTORE_DONE", alertText.text);
            // Once the restore has been confirmed, Reset no longer throws and the single Gaius
            // entry reads back.
            persistence.Reset();
            Assert.Equal("Gaius", hof.GetCurrentHallOfFame().Entries.Single().PlayerName);
        }

        [Fact]
        public void ItemsGivenByADialogueFromTheStartGoToThePlayersInventory()
        {
            StartTests.StartGame().Reset();
            var player = PlayerLocator.GetPlayer();

            // These are the Lua functions the dialogues call. The helmet ends up in the helmet
            // stash, while the shield ends up held.
            Lua.Run("ObtainArmor(\"galea\"); ObtainShield(\"parma\")");

            Assert.Contains(player.Inventory.Helmet.Stash.GetItems(), a => a.ItemId == "galea");
            Assert.Equal("parma", player.Inventory.Shield.HeldShield.ItemId);
        }
    }
}
