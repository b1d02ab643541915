/*
 * Loads per-app SDK settings from a JSON text asset and uses them to drive the Tp2Sdk calls.
 * initSDK parses the asset into the shared static s_SDKData and then calls Tp2Init. Every Tp2
 * wrapper returns silently while s_SDKData is null, so initSDK must load the data before login or
 * status calls reach Tp2Sdk.
 */
using System;
using UnityEngine;

public class SDKService
{
    public static SDKData s_SDKData;

    [Serializable]
    public class SDKData
    {
        public int tp2GameID;
        public string tp2AppKey;
    }

    public static void initSDK(string appName)
    {
        if (s_SDKData != null)
        {
            return;
        }

        // For appName "Game" the resource path is "Game/ExtraAssets/sdk_data".
        var sdkDataConfigPath = string.Format("{0}/ExtraAssets/sdk_data", appName);

        var configAsset = AssetService.Get().LoadResource<TextAsset>(sdkDataConfigPath);

        // If the asset is missing, s_SDKData stays null, so a later initSDK call tries the load
        // again.
        if (configAsset == null)
        {
            Debug.LogErrorFormat("fail to read apollo config, name:{0}", sdkDataConfigPath);
            return;
        }

        s_SDKData = JsonUtility.FromJson<SDKData>(configAsset.text);

        Tp2Init();
    }


    /**
 * tp2相关
 */
    //初始化
    public static void Tp2Init()
    {
        if (s_SDKData == null)
        {
            return;
        }
        Tp2Sdk.Tp2SdkInitEx(s_SDKData.tp2GameID, s_SDKData.tp2AppKey);
    }

    public static void Tp2UserLogin(Tp2Entry accountType, int worldId, string openId, string roleId)
    {
        if (s_SDKData == null)
        {
            return;
        }
        Tp2Sdk.Tp2UserLogin((int)accountType, worldId, openId, roleId);
    }

    //设置状态
    //int(设置状态):1-进入自定义区关卡，2-离开自定义区据点，3-开始PvP，4-结束PvP
    public static void Tp2SetGameStatus(Tp2GameStatus status)
    {
        if (s_SDKData == null)
        {
            return;
        }
        Tp2Sdk.Tp2SetGamestatus(status);
    }
}

public class UserInfo
{
    public int account_type; //0 -游客， 1-QQ， 2 - 微信
    public int world_id;//QQ分区ID, 微信分区ID
    public string open_id;//openId， 即玩家账号唯一标识
    public string role_id;//角色ID， 即玩家角色唯一标识
}
