/*
 * Loads translated UI strings and an optional font at start-up. Init maps the device's system
 * language to a code and reads one JSON resource. Parse then copies the matching language section
 * into a string dictionary, which getValue serves. A missing key yields an empty string rather
 * than the key itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class LanguageManager :  Singleton<LanguageManager>
{
    /// <summary>
    /// Keys keep the value from the first time they are added, because Parse never overwrites an
    /// existing entry, so a second Init keeps the earlier texts.
    /// </summary>
    private Dictionary<string, string> dicLanguagePack = new Dictionary<string, string>();
    private string currentLanguage;
    //字体
    Font font;
    //语言数据路径
    string dataPath = "Data/LanguageData";
    public string getValue(string key)
    {
        if(dicLanguagePack.ContainsKey(key))
        {
            return dicLanguagePack[key];
        }
        return string.Empty;
    }
    public string getValue(string key,params object[] args)
    {
        // The stored text is a format pattern: an entry such as "Score: {0}" called with args 42
        // returns "Score: 42".
        if (dicLanguagePack.ContainsKey(key))
        {
            return string.Format(dicLanguagePack[key],args);
        }
        return string.Empty;
    }
    public Font getFont()
    {
        return font;
    }
    public void Init()
    {
        // Only the two Chinese system languages get their own code; every other language falls
        // back to English.
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            currentLanguage = "zh-hans";
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            currentLanguage = "zh-hant";
        }
        else
        {
            currentLanguage = "en";
        }
        TextAsset txt = Resources.Load(dataPath) as TextAsset;
        string data = txt.text;
        JsonData jd = JsonMapper.ToObject(data);
        if (jd != null)
        {
            Parse(jd);
        }
    }
    //解析数据
    public void Parse(JsonData jd)
    {
        JsonData languageJd = new JsonData();
        if (currentLanguage.Equals("zh-hans"))
        {
            if (jd.Keys.Contains("ChinesesSimplified"))
            {
                languageJd = jd["ChinesesSimplified"];
            }
        }
        else if (currentLanguage.Equals("zh-hant"))
        {
            if (jd.Keys.Contains("ChineseTraditional"))
            {
                languageJd = jd["ChineseTraditional"];

            }
        }
        else if (currentLanguage.Equals("en"))
        {
            if (jd.Keys.Contains("English"))
            {
                languageJd = jd["English"];

            }
        }
        else
        {
            if (jd.Keys.Contains("ChinesesSimplified"))
            {
                languageJd = jd["ChinesesSimplified"];

            }
        }
        foreach (string key in languageJd.Keys)
        {

            if (!dicLanguagePack.ContainsKey(key))
            {
                // Each value is cast to string, so every entry in the chosen section must be a
                // JSON string.
                dicLanguagePack.Add(key, (string)languageJd[key]);
            }
        }

        // A "font" entry, if present, is treated as a Resources path and loaded as the Font that
        // getFont returns.
        if (dicLanguagePack.ContainsKey("font"))
        {
            font = Resources.Load(dicLanguagePack["font"]) as Font;
        }
    }
    
}
