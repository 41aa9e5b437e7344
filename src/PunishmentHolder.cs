/*
 * Holds punishment text as a Unity asset: each PunishmentData pairs a title with eight detail
 * strings, and PunishmentHolder keeps ten lists of them plus nowOrder, the index of the current
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;

//配置每一个title的note
[System.Serializable]
public class PunishmentData
{
    public string title = string.Empty;
    public string[] detail = new string[8] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };

    public PunishmentData()
    {

    }

    //实现深拷贝的功能
    public PunishmentData Copy()
    {
        PunishmentData temp = new PunishmentData();
        temp.title = title;
        for (var i = 0; i < temp.detail.Length; i++)
        {
            temp.detail[i] = detail[i];
        }
        return temp;
    }
}

//配置惩罚数据
[ExecuteInEditMode]
public class PunishmentHolder : ScriptableObject
{
    /// <summary>
    /// Index into whichever list is active; it goes to and from the saved JSON file with the rest
    /// of the asset.
    /// </summary>
    public int nowOrder;
    public List<PunishmentData> punishmentList1 = new List<PunishmentData>();
    public List<PunishmentData> punishmentList2 = new List<PunishmentData>();
    public List<PunishmentData> punishmentList3 = new List<PunishmentData>();
    public List<PunishmentData> punishmentList4 = new List<PunishmentData>();
    public List<PunishmentData> punishmentList5 = new List<PunishmentData>();
    public List<PunishmentData> punishmentList6 = new List<PunishmentData>();
    public List<PunishmentData> punishmentList7 = new List<PunishmentData>();
    public List<PunishmentData> punishmentList8 = new List<PunishmentData>();
    public List<PunishmentData> punishmentList9 = new List<PunishmentData>();
    public List<PunishmentData> punishmentList10 = new List<PunishmentData>();

    private void Awake()
    {

    }
}
