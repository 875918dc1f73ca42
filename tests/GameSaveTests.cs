/*
 * Checks the save object: a second one made alongside the first is gone after one step while the
 * first stays GameSave.gameSave across a scene load, Save then Load restores every flag and the
 * level, and Load throws on a file holding another type.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameSaveTests {
    /// <summary>
    /// Shares GameSave's swamMuch field name and defaults it to true, so a load that copied it
    /// across would flip the flag that is asserted false below.
    /// </summary>
    [Serializable]
    public class Other {
        public bool swamMuch = true;
    }

    [Fact]
    public void OneSaveSurvivesLoadsAndRoundTripsItsFields() {
        Build.Fresh();
        GameSave first = Build.Save(1);
        GameSave second = Build.Save(1);
        PlayerLoop.Step();
        Assert.Same(first, GameSave.gameSave);
        Assert.True(second == null);

        SceneManager.LoadScene("Level2", LoadSceneMode.Single);
        PlayerLoop.Step();
        Assert.False(first == null);

        first.swamMuch = first.diedToWolves = first.ateBabies = first.diedToOil = true;
        first.currentLevel = 4;
        first.Save();
        first.swamMuch = first.diedToWolves = first.ateBabies = first.diedToOil = false;
        first.currentLevel = 0;
        first.Load();
        Assert.True(first.swamMuch && first.diedToWolves && first.ateBabies && first.diedToOil);
        Assert.Equal(4, first.currentLevel);
    }

    [Fact]
    public void AFileNamingAnotherTypeIsRefused() {
        Build.Fresh();
        GameSave save = Build.Save(1);
        using (FileStream file = File.Create(Build.saveFile)) {
            new BinaryFormatter().Serialize(file, new Other());
        }
        Assert.Throws<SerializationException>(() => save.Load());
        Assert.False(save.swamMuch);
    }
}
