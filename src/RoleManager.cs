/*
 * Holds the role catalogue loaded from a JSON array resource and answers unlock and random-pick
 * queries over it. Init must run after UserData is initialised, because Parse asks UserData
 * whether each role is unlocked. Weighted draws use each role's Rate. getNiuDanRandomRole draws
 * over all roles using roleRateCount. RandomUnlockRoles draws only among locked roles and records
 * each unlock both on the role and in UserData.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RoleManager : Singleton<RoleManager>
{
    private ArrayList roleList = new ArrayList();
    private Dictionary<int, GameObject> dicRoleObj = new Dictionary<int, GameObject>();
    private string dataPath = "Data/RoleData";
    private string rolePrefabsPath = "Prefabs/Roles/";
    /// <summary>
    /// Sum of every role's Rate, accumulated during Parse; it does not change when roles unlock.
    /// </summary>
    private int roleRateCount;

    public ArrayList RoleList
    {
        get
        {
            return roleList;
        }
    }

    /// <summary>
    /// 随机解锁角色
    /// </summary>
    public void RandomUnlockRoles(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each pass recomputes the locked set, so a role unlocked in one pass cannot be picked
            // again. An id of 0 means nothing was left to unlock.
            int id = GetRondomLockedRoleIdForRate();
            if (id > 0)
            {
                getRole(id).IsUnlocked = true;
                Singleton<UserData>.Instance.AddUnlockedRoleIds(id);
            }
        }
    }

    /// <summary>
    /// 检查指定Id角色是否属于解锁状态
    /// </summary>
    public bool CheckUnlockRoleId(int id)
    {
        foreach (RoleProp role in roleList)
        {
            if (role.Id == id)
            {
                return role.IsUnlocked;
            }
        }
        return false;
    }

    /// <summary>
    /// 根据概率返回未解锁角色Id
    /// </summary>
    private int GetRondomLockedRoleIdForRate()
    {
        int rateCount = 0;
        foreach (RoleProp role in roleList)
        {
            if (!role.IsUnlocked)
            {
                rateCount += role.Rate;
            }
        }
        // Example: locked rates 5, 3 and 2 give a total of 10. With r = 6 the loop passes the
        // first role (running sum 5) and stops at the second (sum 8). With no locked roles the
        // total is 0, Random.Range(0, 0) returns 0, no role matches and 0 comes back.
        int r = UnityEngine.Random.Range(0, rateCount);
        int defaultId = 0;
        int rc = 0;
        foreach (RoleProp role in roleList)
        {
            if (!role.IsUnlocked)
            {
                rc += role.Rate;
                if (r < rc)
                {
                    return role.Id;
                }
            }
        }
        return defaultId;
    }

    /// <summary>
    /// 随机返回未解锁角色Id
    /// </summary>
    public int GetRondomLockedRoleId()
    {
        ArrayList lockedRoleIdList = new ArrayList();
        foreach (RoleProp role in roleList)
        {
            if (!role.IsUnlocked)
            {
                lockedRoleIdList.Add(role.Id);
            }
        }

        if (lockedRoleIdList.Count == 0)
        {
            return 0;
        }
        // Unlike the weighted draw, every locked role is equally likely here.
        int r = UnityEngine.Random.Range(0, lockedRoleIdList.Count);
        return (int)lockedRoleIdList[r];
    }

    /// <summary>
    /// 随机返回解锁角色Id
    /// </summary>
    public int GetRondomUnlockedRoleId()
    {
        int index = UnityEngine.Random.Range(0, Singleton<UserData>.Instance.UnlockedRoleIds.Count);
        int cid = (int)Singleton<UserData>.Instance.UnlockedRoleIds[index];
        // An entry of 0 is skipped by drawing again.
        if (cid == 0)
        {
            return GetRondomUnlockedRoleId();
        }
        return cid;
    }

    /// <summary>
    /// 已解锁角色数量
    /// </summary>
    public int UnlockedRoleCount()
    {
        int count = 0;
        foreach(RoleProp role in roleList)
        {
            if (role.IsUnlocked)
            {
                count++;
            }
        }
        return count;
    }



    public int getNiuDanRandomRole()
    {

        // Uses the same running-sum pick as the weighted locked draw, but over every role,
        // unlocked or not, so an already unlocked role can come back.
        int r = UnityEngine.Random.Range(0, roleRateCount);
        int defaultId = 0;
        int rt = 0;
        foreach (RoleProp role in roleList)
        {
            rt += role.Rate;

            if (r < rt)
            {

                return role.Id;
                
            }
        }
        return defaultId;
    }
    public GameObject getRoleObj(int id)
    {
        // Loads the prefab named after the id (id 3 loads Prefabs/Roles/3) and returns a new
        // instance on every call.
        GameObject go = GameObject.Instantiate(Resources.Load(rolePrefabsPath + id)) as GameObject;
        return go;

    }
    public RoleProp getRole(int id)
    {
        for (int i = 0; i < roleList.Count; i++)
        {
            if (((RoleProp)roleList[i]).Id == id)
            {
                return (RoleProp)roleList[i];
            }
        }
        return null;
    }
    #region 初始化角色数据
    public void Init()
    {
        TextAsset txt = Resources.Load(dataPath) as TextAsset;
        string data = txt.text;
        JsonData jd = JsonMapper.ToObject(data);
        
        if (jd != null)
        {
            Parse(jd);
        }
    }

    private void Parse(JsonData jd)
    {
        for (int i = 0; i < jd.Count; i++)
        {
            JsonData tmp = jd[i];
            //实例化角色
            RoleProp rp = new RoleProp();
            if (tmp.Keys.Contains("Id"))
            {
                // Every field is optional. A missing Id leaves 0, and a missing Rate leaves 0,
                // which gives that role no chance in the weighted draws.
                rp.Id = (int)tmp["Id"];
            }
            if (tmp.Keys.Contains("Name"))
            {
                rp.Name = (string)tmp["Name"];
            }
            if (tmp.Keys.Contains("Price"))
            {
                // Price goes through ToString and float.Parse so that either an integer or a
                // decimal JSON number is accepted.
                rp.Price = float.Parse(tmp["Price"].ToString());
            }
            if (tmp.Keys.Contains("PriceType"))
            {
                rp.PriceType = (int)tmp["PriceType"];
            }
            if (tmp.Keys.Contains("ItemId"))
            {
                rp.ItemId = (string)tmp["ItemId"];
            }
            if (tmp.Keys.Contains("Rate"))
            {
                rp.Rate = (int)tmp["Rate"];
                roleRateCount += rp.Rate;
            }
            
            //是否解锁
            if (Singleton<UserData>.Instance.CheckUnlockedRoleId(rp.Id))
            {
                rp.IsUnlocked = true;
            }
           

            // Roles keep their file order, which fixes the order of the running sums in the
            // weighted draws.
            roleList.Add(rp);
        }
    }
    #endregion
}
