/*
 * Loads punishment data, picks the list for the current language and exposes the entry at
 * nowOrder. Start first waits for LoadFromFile. If a saved JSON file exists under the persistent
 * data path, that method replaces the assigned dataSrc with the deserialized one. Start then maps
 * the language to one of the ten lists. OnDestroy writes dataSrc back as JSON, so a changed
 * nowOrder is kept for the next run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using LitJson;

//惩罚管理
public class PunishmentManager : MonoBehaviour
{

    //默认文本
    public PunishmentHolder dataSrc;

    //参与游戏的
    public List<PunishmentData> allData;

    //显示称号注释
    public PunishmentData currentData;

    //正在显示的称号
    public string currentTitle = string.Empty;


    //持久化路径
    string dataPath = "PunishmentData.txt";

    #region 单例
    private static PunishmentManager _instance = null;
    public static PunishmentManager instance
    {
        get
        {
            return _instance;
        }
    }
    /// <summary>
    /// Only the first instance becomes the singleton; later ones still run but are not reachable
    /// through instance. Awake runs before Start, so dataPath is already absolute when the file is
    /// loaded or saved.
    /// </summary>
    private void Awake()
    {
        if (PunishmentManager._instance == null)
        {
            PunishmentManager._instance = this;
        }
        dataPath = Application.persistentDataPath + "/" + dataPath;
    }
    #endregion


    IEnumerator LoadFromFile()
    {
        Debug.Log(dataPath);
        //加载初始化文件
        if (System.IO.File.Exists(dataPath))
        {
            WWW www = new WWW("file:///" + dataPath);
            yield return www;
            Debug.Log(www.text);
            dataSrc = JsonMapper.ToObject<PunishmentHolder>(www.text);
        }
    }


    public void SaveToFile()
    {
        if (File.Exists(dataPath))
        {
            File.Delete(dataPath);
        }
        string data = JsonMapper.ToJson(dataSrc);
        byte[] tempData = System.Text.Encoding.Default.GetBytes(data);
        FileStream fileStream = File.Create(dataPath);

        fileStream.Write(tempData, 0, tempData.Length);
        fileStream.Close();
    }

    private void OnDestroy()
    {
        SaveToFile();
    }

    /// <summary>
    /// Call after changing dataSrc.nowOrder to refresh the shown entry; nowOrder must be a valid
    /// index into allData.
    /// </summary>
    public void updateInfo()
    {
        currentData = allData[dataSrc.nowOrder];
        currentTitle = currentData.title;
    }

    IEnumerator Start()
    {
        //加载一下持久化
        yield return StartCoroutine(LoadFromFile());

        //采用语言对应的惩罚任务
        switch (Singleton.Instance.systemLanguage)
        {
            case SupportLanguage.English:
                allData = dataSrc.punishmentList1;
                break;
            case SupportLanguage.Chinese:
                allData = dataSrc.punishmentList2;
                break;
            case SupportLanguage.Japanese :
                allData = dataSrc.punishmentList3;
                break;
            case SupportLanguage.Korean:
                allData = dataSrc.punishmentList4;
                break;
            case SupportLanguage.Thai:
                allData = dataSrc.punishmentList5;
                break;
            case SupportLanguage.Vietnamese:
                allData = dataSrc.punishmentList6;
                break;
            case SupportLanguage.Indonesian:
                allData = dataSrc.punishmentList7;
                break;
            case SupportLanguage.Russian:
                allData = dataSrc.punishmentList8;
                break;
            case SupportLanguage.Spanish:
                allData = dataSrc.punishmentList9;
                break;
            case SupportLanguage.Portuguese:
                allData = dataSrc.punishmentList10;
                break;
            // A language not listed here keeps whatever allData already held.
            default:
                break;
        }
        currentData = allData[dataSrc.nowOrder];
        currentTitle = currentData.title;
    }
}
