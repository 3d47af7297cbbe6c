/*
 * One stage entry in the server's list, filled from JSON by matching field names.
 */
using UnityEngine;

public class StageInfo
{
    public string key;
    public string ownerName;
    public string stageName;
    public string stageDataKey;
    public int dataSize;
    public long date;
    public int starCount;
}
