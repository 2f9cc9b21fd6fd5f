using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;

public class SavegameSystem {

    private enum SaveMode {
        Manual = 0,
        AutoOnTime = 1,
        AutoOnChanges = 2
    }
    
    private enum FileStorageMode {
        SingleFile = 0,
        MultiFile = 1
    }

    SaveMode saveMode;
    FileStorageMode fileStorageMode;
    int saveSlots;
    bool enableSaveFileNameSerialization;
    bool encryptSaveFile;
    bool checkSaveFileIntegrity;
    bool checkSaveFileOrigin;

    string saveFileFolder;
    string saveFileName;
    string saveFileExtension;

    SavegameData currentGameData;
    int currentSaveSlot;

    List<SavegameData> savedGames;
    

    public SavegameData CurrentGameData
    {
        get
        {
            return currentGameData;
        }
        set { currentGameData = value; }
    }

    public int CurrentSaveSlot
    {
        get
        {
            return currentSaveSlot;
        }
    }

    public SavegameSystem()
    {
        init();
    }

    public SavegameSystem(string saveFileName, string saveFileExtension)
    {
        init();
        this.saveFileName = saveFileName;
        this.saveFileExtension = saveFileExtension;
    }

    private void init()
    {
        saveMode = SaveMode.Manual;
        fileStorageMode = FileStorageMode.SingleFile;
        saveSlots = 1;
        enableSaveFileNameSerialization = true;
        checkSaveFileIntegrity = true;
        checkSaveFileOrigin = false;

        saveFileFolder = "saves";
        saveFileName = "saveGame";
        saveFileExtension = "bsg";

        currentGameData = new SavegameData();
        currentSaveSlot = -1;
        savedGames = null;
    }
    
    /// <summary>
    /// Reads the saved games file into cache
    /// </summary>
    public void RetrieveSavedGames()
    {
        savedGames = new List<SavegameData>();
        if(File.Exists(GetSaveFilePath()))
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            binaryFormatter.Binder = new SavegameBinder();
            FileStream serializationFile = File.Open(GetSaveFilePath(), FileMode.Open);
            try
            {
                savedGames = (List<SavegameData>)binaryFormatter.Deserialize(serializationFile);
            }
            catch
            {
                serializationFile.Close();
                throw;
            }
            if (checkSaveFileIntegrity)
            {
                foreach(SavegameData saveGame in savedGames)
                {
                    if(!IsSaveIntegrityOk(saveGame))
                    {
                    }
                }
            }
            serializationFile.Close();
            serializationFile = null;
        }

    }

    /// <summary>
    /// Removes the saved games file from cache
    /// </summary>
    public void UnloadSavedGames()
    {
        savedGames = null;
    }

    /// <summary>
    /// Writes saved games cache to file
    /// </summary>
    public void WriteToFile()
    {
        if(savedGames!=null)
        {
            string path = GetSaveFolderPath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            if (checkSaveFileIntegrity)
            {
                foreach (SavegameData saveGame in savedGames)
                {
                    saveGame.Checksum = GenerateChecksum(saveGame);
                }
            }

            BinaryFormatter binaryFormatter = new BinaryFormatter();
            FileStream serializationFile = File.Create(GetSaveFilePath());
            binaryFormatter.Serialize(serializationFile, savedGames);
            serializationFile.Close();
            serializationFile = null;
        }
        else
        {
            RetrieveSavedGames();
            WriteToFile();
        }
        
    }

    /// <summary>
    /// Adds the current game data to cache
    /// </summary>
    /// <param name="saveGame">A reference of the SavedGameData instance</param>
    /// <returns>The saveslot assigned to the saving data in the saved games cache</returns>
    private int SaveAdd(SavegameData saveGame)
    {
        if (savedGames != null)
        {
            savedGames.Add(saveGame.Clone());
            return savedGames.Count-1;
        }
        else
        {
            RetrieveSavedGames();
            return SaveAdd(saveGame);
        }
    }

    private void SaveOverwrite(SavegameData saveGame, int saveSlot)
    {
        if (savedGames != null)
        {
            savedGames[saveSlot] = saveGame.Clone();
        }
        else
        {
            RetrieveSavedGames();
            SaveOverwrite(saveGame,saveSlot);
        }
    }

    /// <summary>
    /// Overwrites the current save slot with the current data
    /// </summary>
    public void Save()
    {
        if(currentSaveSlot >=0)
        {
            SaveOverwrite(currentGameData, currentSaveSlot);
        }
        else
        {
            currentSaveSlot = SaveAdd(currentGameData);
        }
        
    }

    /// <summary>
    /// Overwrites the specified save slot with the current data
    /// </summary>
    /// <param name="saveSlot">Slot where data will be overwritten</param>
    public void Save(int saveSlot)
    {
        SaveOverwrite(currentGameData, saveSlot);
        currentSaveSlot = saveSlot;
    }

    /// <summary>
    /// Adds the current data as a new save slot, or saves it to the current save slot
    /// </summary>
    /// <param name="addNewSave">True to add the current data as a new save slot</param>
    public void Save(bool addNewSave)
    { 
        if(addNewSave)
        {
            currentSaveSlot = SaveAdd(currentGameData);
        }
        else
        {
            Save();
        }

    }

    public void Load(int saveSlot)
    {
        if (savedGames != null)
        {
            if (saveSlot >= 0 && savedGames.Count - 1 >= saveSlot)
            {
                currentSaveSlot = saveSlot;
                currentGameData = savedGames[currentSaveSlot].Clone();
            }
        }
        else
        {
            RetrieveSavedGames();
            Load(saveSlot);
        }
    }

    /// <summary>
    /// Load the first save slot
    /// </summary>
    public void LoadFirst()
    {
        Load(0);
    }

    /// <summary>
    /// Restores the current game data to the last save slot
    /// </summary>
    public void RestoreCurrentData()
    {
        if(currentGameData!=null)
        {
            Load(currentSaveSlot);
        }
    }

    /// <summary>
    /// Unloads the current game data by setting it to a valid default instance of SavedGameData
    /// </summary>
    public void UnloadCurrentData()
    {
        currentSaveSlot = -1;
        currentGameData = new SavegameData();
    }

    public void Delete(int saveSlot)
    {
        if (savedGames != null)
        {
            savedGames.RemoveAt(saveSlot);
            if (saveSlot == currentSaveSlot)
            {
                currentSaveSlot = -1; 
            }
            else if (saveSlot < currentSaveSlot)
            {
                currentSaveSlot--;
            }
        }
        else
        {
            RetrieveSavedGames();
            Delete(saveSlot);
        }
    }

    /// <summary>
    /// Returns a hex representation of the data's checksum md5 hash value
    /// </summary>
    /// <param name="save">Data the checksum will be generated from</param>
    /// <returns>Returns a Checksum value for a given SaveGameData</returns>
    public string GenerateChecksum(SavegameData save)
    {
        string key;
        StringBuilder sb = new StringBuilder();
        foreach (PropertyInfo p in typeof(SavegameData).GetProperties().Where(p => System.Attribute.IsDefined(p, typeof(ChecksumKeyAttribute))))
        {
            sb.Append(p.Name[0]);
            sb.Append(p.GetValue(save,null));
        }
        key = sb.ToString();
        return System.BitConverter.ToString(new MD5CryptoServiceProvider().ComputeHash(Encoding.ASCII.GetBytes(key))).Replace("-",string.Empty).ToLower();
    }

    /// <summary>
    /// Returns true if the Savegame instance's Checksum property correspond to the instance generated Checksum.
    /// </summary>
    /// <param name="save">Savegame instance to be verified</param>
    /// <returns>True if the Savegame instance's Checksum property correspond to the instance generated Checksum, otherwise false.</returns>
    public bool IsSaveIntegrityOk(SavegameData save)
    {
        return GenerateChecksum(save) == save.Checksum;
    }

    public string GetSaveFolderPath()
    {
        return Path.Combine(UnityEngine.Application.persistentDataPath, saveFileFolder);
    }

    /// <summary>
    /// Returns the current (mounted) save file path.
    /// </summary>
    /// <returns></returns>
    public string GetSaveFilePath()
    {
        return GetSaveFilePath(string.Empty);
    }

    /// <summary>
    /// Returns the current save file path.
    /// </summary>
    /// <param name="saveFileNameSufix">The 'append' string that will used to obtain the save file path</param>
    /// <returns></returns>
    public string GetSaveFilePath(string saveFileNameSufix)
    {
        string saveFilePath = Path.Combine(UnityEngine.Application.persistentDataPath, saveFileFolder);
        string saveGameNameSufix = !string.IsNullOrEmpty(saveFileNameSufix) ? "_" + saveFileNameSufix : string.Empty;
        string saveFileName = string.Format("{0}{1}.{2}", this.saveFileName, saveGameNameSufix, saveFileExtension);
        saveFilePath = Path.Combine(saveFilePath, saveFileName);

        return saveFilePath;
    }

    /// <summary>
    /// Obtains the number of savegames in cache, or -1 if the cache is not loaded
    /// </summary>
    /// <returns>The number of savegames in cache, or -1 if the cache is not loaded</returns>
    public int SavegamesCount()
    {
        return (savedGames != null) ? savedGames.Count : -1;
    }

    /// <summary>
    /// Lets the save file's reader build only the types a save file holds
    /// </summary>
    private class SavegameBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
            if (type != typeof(List<SavegameData>) && type != typeof(SavegameData))
            {
                throw new SerializationException("A save file does not hold " + typeName);
            }
            return type;
        }
    }
}
