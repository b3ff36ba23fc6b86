/*
 * Holds inspector-set data for one achievement: identifiers, level keys and cost.
 */
using UnityEngine;

public class AchievementID : MonoBehaviour
{
    public string id;
    public string levelKey;
    public string prevLevelName;
    public int cost;
    public string costS;
}
