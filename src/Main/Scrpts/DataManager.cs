/*
 * Keeps two counters, diamonds and speed-ups, in PlayerPrefs under fixed keys, and is reached
 * through a static Instance that Awake sets. Increases add with no limit. Both reductions go
 * through one check that spends only when the stored count covers the amount, and it returns a
 * bool that callers can act on.
 */
using UnityEngine;

/// <summary>
/// 钻石和加速次数的存储
/// </summary>
public class DataManager : MonoBehaviour
{
    public static DataManager Instance; //单例模式

    private string diamondNumberKey = "DIAMONDNUMBER";
    private string speedUpNumberKey = "SPEEDUPNUMBER";

    void Awake()
    {
        Instance=this;
    }

    public void IncreaseDiamondNumber(int number)
    {
        PlayerPrefs.SetInt(diamondNumberKey, PlayerPrefs.GetInt(diamondNumberKey) + number);
    }

    public void IncreaseSpeedUpNumber(int number)
    {
        PlayerPrefs.SetInt(speedUpNumberKey, PlayerPrefs.GetInt(speedUpNumberKey) + number);
    }

    public bool ReduceDiamondNumber(int number)
    {
        return Reduce(diamondNumberKey, number);
    }

    public bool ReduceSpeedUpNumber(int number)
    {
        return Reduce(speedUpNumberKey, number);
    }

    public int ReturnSpeedUpNumber()
    {
        return PlayerPrefs.GetInt(speedUpNumberKey);
    }

    /// <summary>
    /// 数量足够时扣除并返回true，不足时不扣除并返回false
    /// </summary>
    private bool Reduce(string key, int number)
    {
        // A key that was never set reads as 0, so on a new save, reducing by 1 returns false and
        // stores nothing.
        int have = PlayerPrefs.GetInt(key);
        if (have < number)
        {
            return false;
        }
        PlayerPrefs.SetInt(key, have - number);
        return true;
    }
}
