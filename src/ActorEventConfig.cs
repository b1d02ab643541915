/// <summary>
/// 角色事件的配置信息，对应表格的每一行
/// </summary>
public class ActorEventConfig
{
    /// <summary>
    /// Both this and the other string fields start as empty strings, not null; the Lua setters in
    /// ActorEventConfigWrap can overwrite any field with no checks.
    /// </summary>
    public string eventID = "";
    /// <summary>
    /// Starts as a zero-length array, so a reader sees no elements rather than null until something
    /// assigns it.
    /// </summary>
    public string[] randomEventList = new string[0];
    public string eventAsset = "";
    public string audioAsset = "";
    public string dragonAnimation = "";
    public string targetID = "";
    public string parentID = "";
    public string childID = "";
    /// <summary>
    /// Default is -1 here and for initRot, and -100 for the three init positions.
    /// </summary>
    public float lifeTime = -1;
    public float initX = -100;
    public float initY = -100;
    public float initZ = -100;
    public float initRot = -1;
    public int renderSortOffset = 0;
    public bool ignoreHideParent = false;
}
