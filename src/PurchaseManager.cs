/*
 * Singleton that holds the array of ball shop entries; the first instance to wake wins.
 */
using UnityEngine;
using Soomla.Store;

public class PurchaseManager : MonoBehaviour
{
    public static PurchaseManager Instance;
    public BallPurchase[] characterPrefabs;    

    void Awake()
    {
        if(Instance == null) 
        {
            Instance = this;
        }
    }
}
