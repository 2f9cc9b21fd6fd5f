/*
 * Exercises the save system and message colours against files on disk: slots saved, written and
 * read back by a fresh SavegameSystem, an integrity check broken by one changed byte, restore and
 * delete, a file of another type rejected, and bad colour strings falling back. DataFolderTests
 * gives each test a new temporary folder and deletes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

// the game's data and the scene are static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test keeps its PlayerPrefs and save files in a folder of its own
public abstract class DataFolderTests : IDisposable
{
	private readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());

	protected DataFolderTests()
	{
		// persistentDataPath reads this variable on every access, so PlayerPrefs and save files go
		// to this test's folder.
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
	}

	public void Dispose()
	{
		if (Directory.Exists(dataPath))
		{
			Directory.Delete(dataPath, true);
		}
	}
}

public class DataTests : DataFolderTests
{
	[Fact]
	public void SavesToSlotsWritesTheFileAndReadsItBackInANewSystem()
	{
		SavegameSystem system = new SavegameSystem();
		system.CurrentGameData.Coins = 5;
		system.Save();
		system.CurrentGameData = new SavegameData { Coins = 9, HighScore = 3 };
		system.Save(true);
		Assert.Equal(1, system.CurrentSaveSlot);
		system.CurrentGameData = new SavegameData { Coins = 7 };
		// Slot 0 first held 5 coins, Save(true) added slot 1 with 9 and made it current, and
		// Save(0) overwrote slot 0 with 7; so the file read back holds two slots, the first with
		// 7.
		system.Save(0);
		system.WriteToFile();

		SavegameSystem loaded = new SavegameSystem();
		loaded.LoadFirst();
		Assert.Equal(2, loaded.SavegamesCount());
		Assert.Equal(7, loaded.CurrentGameData.Coins);
		Assert.True(loaded.IsSaveIntegrityOk(loaded.CurrentGameData));

		loaded.Load(1);
		loaded.CurrentGameData = new SavegameData();
		loaded.RestoreCurrentData();
		Assert.Equal(3, loaded.CurrentGameData.HighScore);
		// Unloading resets the slot to -1 and the data to a fresh SavegameData, hence 0 coins.
		loaded.UnloadCurrentData();
		Assert.Equal(-1, loaded.CurrentSaveSlot);
		Assert.Equal(0, loaded.CurrentGameData.Coins);

		loaded.Delete(0);
		Assert.Equal(1, loaded.SavegamesCount());
		loaded.UnloadSavedGames();
		Assert.Equal(-1, loaded.SavegamesCount());
	}

	[Fact]
	public void ATamperedFileFailsTheIntegrityCheck()
	{
		SavegameSystem system = new SavegameSystem();
		system.CurrentGameData.Coins = 0x01020304;
		system.Save();
		system.WriteToFile();
		byte[] file = File.ReadAllBytes(system.GetSaveFilePath());
		int coins = file.AsSpan().IndexOf(new byte[] { 4, 3, 2, 1 });
		// 0x01020304 is written least significant byte first as 4, 3, 2, 1; replacing the fourth,
		// most significant byte makes the value 0x7F020304 while the integrity data stays as
		// saved.
		file[coins + 3] = 0x7F;
		File.WriteAllBytes(system.GetSaveFilePath(), file);

		SavegameSystem loaded = new SavegameSystem();
		loaded.LoadFirst();
		Assert.Equal(0x7F020304, loaded.CurrentGameData.Coins);
		Assert.False(loaded.IsSaveIntegrityOk(loaded.CurrentGameData));
	}

	[Fact]
	public void RestoreUndoesEditsAndDeletingALowerSlotKeepsTheCurrentGame()
	{
		SavegameSystem system = new SavegameSystem();
		system.Save(true);
		system.CurrentGameData = new SavegameData { Coins = 4 };
		system.Save(true);
		system.Load(1);
		system.CurrentGameData.Coins = 6;
		system.RestoreCurrentData();
		Assert.Equal(4, system.CurrentGameData.Coins);

		// Deleting slot 0 moves the current game from slot 1 to slot 0, so the next Save and
		// Load(0) both reach it.
		system.Delete(0);
		system.CurrentGameData.Coins = 8;
		system.Save();
		system.Load(0);
		Assert.Equal(8, system.CurrentGameData.Coins);
	}

	[Fact]
	public void ASaveFileHoldingOtherTypesIsNotRead()
	{
		SavegameSystem system = new SavegameSystem();
		Directory.CreateDirectory(system.GetSaveFolderPath());
		using (FileStream file = File.Create(system.GetSaveFilePath()))
		{
			new BinaryFormatter().Serialize(file, new List<string> { "Coins" });
		}
		Assert.Throws<SerializationException>(() => system.RetrieveSavedGames());
	}

	[Fact]
	public void MessageColoursParseAndABadOneTakesTheDefault()
	{
		// #27FF6800 gives r 0x27, g 0xFF, b 0x68 and a 0; #00F doubles each digit to #0000FF and
		// takes an alpha of FF.
		Message good = new Message("Nice!", null, Message.Animations.FadeInBoingFadeOut, "#27FF6800", "#00F");
		Assert.Equal(new Color(0x27 / 255f, 1, 0x68 / 255f, 0), good.Color);
		Assert.Equal(new Color(0, 0, 1, 1), good.OutlineColor);

		// 27FF68 lacks the # and #12345 has five digits, so both fail to parse and the asserts
		// show the defaults Message falls back to.
		Message bad = new Message("Nice!", null, Message.Animations.FadeInBoingFadeOut, "27FF68", "#12345");
		Assert.Equal(new Color(1, 1, 1, 0), bad.Color);
		Assert.Equal(new Color(0, 0, 0, 0x7F / 255f), bad.OutlineColor);
	}
}
