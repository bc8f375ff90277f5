// Starts the game as Unity does from its first scene (see FirstScene), then prints what the game set up.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Host;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management;

// Upper bound on the frames stepped while waiting for the starting scene. Past it, the program
// prints an error and exits with code 1 before reading any game state.
const int MaxFrames = 600;

// The loader from FirstScene.Load is handed to RunUntilStarted. A false result is treated as the
// starting scene not being reached within MaxFrames frames.
var loader = FirstScene.Load();
if (!FirstScene.RunUntilStarted(loader, MaxFrames))
{
    Console.Error.WriteLine("The starting scene " + FirstScene.StartingScene + " was not loaded within " + MaxFrames + " frames.");
    return 1;
}

// Player, translator and persistence are read through the game's locators, so these reads come
// only after the starting scene has started.
var player = PlayerLocator.GetPlayer();
var attributes = player.Attributes;
var skills = player.Skills;
Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
Console.WriteLine("Player: " + player.CharName + ", " + player.Rank.CurrentRankLocalizedName(TranslationLocator.Translator) + ", " + player.Money.Wealth + " denarii");
Console.WriteLine("Attributes: strength " + attributes.Strength + ", endurance " + attributes.Endurance + ", constitution " + attributes.Constitution +
    ", quickness " + attributes.Quickness + ", coordination " + attributes.Coordination + ", charisma " + attributes.Charisma +
    ", awareness " + attributes.Awareness + ", intellect " + attributes.Intellect);
Console.WriteLine("Skills: short sword " + skills.ShortSword + ", long sword " + skills.LongSword + ", polearm " + skills.Polearm +
    ", axe/mace " + skills.AxeMace + ", javelin " + skills.Javelin + ", shield " + skills.Shield + ", unarmed " + skills.Unarmed);

// The items database that GameInitializer handed to the game's persistence: its armor, weapon and shield tables.
const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
// The items database sits in a private instance field named itemsDb, so it is read by reflection.
// If that field is renamed, GetField returns null and this line throws.
object itemsDb = GameManagementLocator.GamePersistence.GetType().GetField("itemsDb", Private).GetValue(GameManagementLocator.GamePersistence);
Console.WriteLine("Items:");
// Each private instance field of the database is taken as a table and cast to IDictionary, so a
// field of any other type would make the cast throw.
foreach (var table in itemsDb.GetType().GetFields(Private))
{
    foreach (DictionaryEntry entry in (IDictionary)table.GetValue(itemsDb))
    {
        // Every entry value is cast to BasicItem. Items print in the order the dictionary
        // enumerates them.
        var item = (BasicItem)entry.Value;
        Console.WriteLine("  " + item.ItemId + ": " + item.ItemName + ", " + item.BasePrice + " denarii");
    }
}
// Shows FirstScene.SaveDir joined under Unity's persistent data path.
Console.WriteLine("Save folder: " + Path.Combine(Application.persistentDataPath, FirstScene.SaveDir));
return 0;
