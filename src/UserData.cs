/*
 * Keeps one player's progress in memory and mirrors it to an RC4-encrypted JSON file under the
 * persistent data path: current role, nickname, best score, apple count, gift counters, unlocked
 * roles and role gift bags. Init must run first. It takes the device identifier as the user id,
 * appends it to the cipher key, then reads and decrypts the file if present and hands the JSON to
 * Parse. Each setter and each Add call that changes a list then runs Save, which rewrites the
 * whole file from the current fields. Because the key includes the device id, a file written under
 * one identifier won't decode under another.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;
using LitJson;
using System.Collections;

public class UserData : Singleton<UserData>
{
    /// <summary>
    /// Base of the cipher key; Init appends the device id, so a Save before Init would encrypt with
    /// a key that later loads don't use.
    /// </summary>
    private string RC4CryptKey = "RC4_KEY_PLACEHOLDER";

    private bool tiShi;
    /// <summary>
    /// This setter and the ones below persist at once: every assignment calls Save and rewrites the
    /// whole file, even when the value is unchanged.
    /// </summary>
    public bool TiShi
    {
        get { return tiShi; }
        set
        {
            tiShi = value;
            Save();
        }
    }

    private int currentRoleId;
    public int CurrentRoleId
    {
        get { return currentRoleId; }
        set
        {
            currentRoleId = value;
            Save();
        }
    }

    private string nickName = string.Empty;
    public string NickName
    {
        get { return nickName; }
        set
        {
            nickName = value;
            Save();
        }
    }

    private string userId = string.Empty;
    /// <summary>
    /// Read-only; filled from the device identifier in Init and written to the file by Save, but
    /// Parse never reads it back.
    /// </summary>
    public string UserId
    {
        get { return userId; }
    }

    private int bestScore;
    public int BestScore
    {
        get { return bestScore; }
        set
        {
            bestScore = value;
            Save();
        }
    }

    private int appleCount;
    public int AppleCount
    {
        get { return appleCount; }
        set
        {
            appleCount = value;
            Save();
        }
    }

    private int fetchGiftBagCount;
    public int FetchPrizeCount
    {
        get { return fetchGiftBagCount; }
        set
        {
            fetchGiftBagCount = value;
            Save();
        }
    }

    /// <summary>
    /// Stored as a long; Parse reads it back through its text form.
    /// </summary>
    private long lastFetchGiftBagTimestamp;
    public long LastFectchPrizeTimestamp
    {
        get { return lastFetchGiftBagTimestamp; }
        set
        {
            lastFetchGiftBagTimestamp = value;
            Save();
        }
    }

    //已解锁的角色
    private ArrayList alUnlockedRoleIds = new ArrayList();
    /// <summary>
    /// Returns the live list, so items added to it directly skip the duplicate check and are not
    /// saved until some other change calls Save.
    /// </summary>
    public ArrayList UnlockedRoleIds
    {
        get { return alUnlockedRoleIds; }
    }
    /// <summary>
    /// Records a gift bag id once; a duplicate id is ignored and triggers no save.
    /// </summary>
    public void AddRoleGiftBag(int id)
    {
        if(!CheckRoleGiftBag(id))
        {
            roleGiftBagList.Add(id);
            Save();
        }
    }
    /// <summary>
    /// Linear scan; each stored element must be a boxed int or the cast throws.
    /// </summary>
    public bool CheckRoleGiftBag(int id)
    {
        for(int i=0;i<roleGiftBagList.Count;i++)
        {
            if ((int)roleGiftBagList[i] == id)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Role ids whose gift bag has been recorded; saved as the RoleGiftBag JSON array.
    /// </summary>
    ArrayList roleGiftBagList = new ArrayList();

    public void AddUnlockedRoleIds(int id)
    {
        // Role 0 passed twice, for example, is stored once and saved once.
        if (!CheckUnlockedRoleId(id))
        {
            alUnlockedRoleIds.Add(id);
            Save();
        }
    }

    public bool CheckUnlockedRoleId(int id)
    {
        for (int i = 0; i < alUnlockedRoleIds.Count; i++)
        {
            if (id == (int)alUnlockedRoleIds[i])
                return true;
        }
        return false;
    }


    void loadShareTexture()
    {
        if (File.Exists(Application.persistentDataPath + "/sharePNG.png"))
        {
            return;
        }
        Texture2D tempTex = Resources.Load("ShareTexture/sharePNG") as Texture2D;
        byte[] bytes = tempTex.EncodeToPNG();
        File.WriteAllBytes(Application.persistentDataPath + "/sharePNG.png", bytes);
    }

    public void Init()
    {
        userId = SystemInfo.deviceUniqueIdentifier;
        RC4CryptKey += userId;
        // With no file, the fields keep their defaults until the first Save creates it.
        if (File.Exists(dataPath))
        {
            //检查是否有本地存储 有加载 没有保存
            string content = File.ReadAllText(dataPath);
            // Failed decryption, malformed JSON or a wrongly typed value throws into the empty
            // catch. Fields Parse already set keep their loaded values, and the rest stay at their
            // defaults.
            try
            {
                JsonData jd = JsonMapper.ToObject(RC4Crypt.Decrypt(content, RC4CryptKey));
                if (jd != null)
                {
                    Parse(jd);
                }
            }
            catch (Exception)
            {
                
            }
        }
        // After Init, role 0 is always unlocked. On a first run the list is empty, so this adds 0
        // and Save writes the initial file.
        AddUnlockedRoleIds(0);
    }


    /// <summary>
    /// The single save file, read by Init and overwritten by Save.
    /// </summary>
    string dataPath = Application.persistentDataPath + "/UserData";

    /// <summary>
    /// Only keys that are present override fields, so a file missing a key leaves that default in
    /// place. Array entries are appended to the current lists rather than replacing them.
    /// </summary>
    public void Parse(JsonData jd)
    {
        if (jd.Keys.Contains("CurrentRoleId"))
            currentRoleId = (int)jd["CurrentRoleId"];

        if (jd.Keys.Contains("BestScore"))
            bestScore = (int)jd["BestScore"];

        if (jd.Keys.Contains("TiShi"))
            tiShi = (bool)jd["TiShi"];

        if (jd.Keys.Contains("AppleCount"))
            appleCount = (int)jd["AppleCount"];

        if (jd.Keys.Contains("FetchPrizeCount"))
            fetchGiftBagCount = (int)jd["FetchPrizeCount"];

        if (jd.Keys.Contains("LastFetchPrizeTimestamp"))
            lastFetchGiftBagTimestamp = long.Parse(jd["LastFetchPrizeTimestamp"].ToString());


        if (jd.Keys.Contains("NickName"))
            nickName = jd["NickName"].ToString();

        if (jd.Keys.Contains("UnlockedRoleIds"))
        {
            JsonData arrJd = jd["UnlockedRoleIds"];
            // A value that is not an array is skipped without error.
            if (arrJd.IsArray)
            {
                for (int i = 0; i < arrJd.Count; i++)
                {
                    alUnlockedRoleIds.Add((int)arrJd[i]);
                }
            }
        }

        if (jd.Keys.Contains("RoleGiftBag"))
        {
            JsonData arrJd = jd["RoleGiftBag"];
            if (arrJd.IsArray)
            {
                for (int i = 0; i < arrJd.Count; i++)
                {
                    roleGiftBagList.Add((int)arrJd[i]);
                }
            }
        }

    
    }

    /// <summary>
    /// Writes every field under the same key names Parse looks for, then encrypts the text and
    /// overwrites the file. A new field needs both a write here and a read in Parse to survive a
    /// restart.
    /// </summary>
    void Save()
    {
        StringBuilder stringBuilder = new StringBuilder();
        JsonWriter jw = new JsonWriter(stringBuilder);

        jw.WriteObjectStart();

        //CurrentRoleId
        jw.WritePropertyName("CurrentRoleId");
        jw.Write(currentRoleId);
        //TiShi
        jw.WritePropertyName("TiShi");
        jw.Write(tiShi);
        //UserId
        jw.WritePropertyName("UserId");
        jw.Write(userId);
        //NickName
        jw.WritePropertyName("NickName");
        jw.Write(nickName);

        //BestScore
        jw.WritePropertyName("BestScore");
        jw.Write(bestScore);

        //AppleCount
        jw.WritePropertyName("AppleCount");
        jw.Write(appleCount);

        //FetchPrizeCount
        jw.WritePropertyName("FetchPrizeCount");
        jw.Write(fetchGiftBagCount);

        //LastFetchPrizeTimestamp
        jw.WritePropertyName("LastFetchPrizeTimestamp");
        jw.Write(lastFetchGiftBagTimestamp);


        //UnlockedRoleIds
        jw.WritePropertyName("UnlockedRoleIds");
        // Written as a plain int array, such as [0,3], which Parse casts back element by element.
        jw.WriteArrayStart();
        for (int i = 0; i < alUnlockedRoleIds.Count; i++)
            jw.Write((int)alUnlockedRoleIds[i]);
        jw.WriteArrayEnd();

        //RoleGiftBag
        jw.WritePropertyName("RoleGiftBag");
        jw.WriteArrayStart();
        for (int i = 0; i < roleGiftBagList.Count; i++)
            jw.Write((int)roleGiftBagList[i]);
        jw.WriteArrayEnd();

        jw.WriteObjectEnd();
        // WriteAllText replaces the previous file; an IO exception here propagates out of
        // whichever setter or Add call triggered the save.
        File.WriteAllText(dataPath, RC4Crypt.Encrypt(stringBuilder.ToString(), RC4CryptKey));
    }
}

/// <summary>
/// Plain data holder for a rank, a nickname and a best score, with no behavior of its own.
/// </summary>
public class UserInfo
{
    public int Ranking;
    public string NickName;
    public int BestScore;
}
