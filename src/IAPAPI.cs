/*
 * Provides in-app purchase calls on a singleton; MapSku, PurchaseProduct and PurchaseSubscription
 * only write a log line, and Init and the Unity callbacks have empty bodies.
 */
using UnityEngine;

public class IAPAPI : VALDATECSingleton<IAPAPI> {

    public IAPAPI() {
    }

    public void Init()  {
        
    }

    public void MapSku() {
        DebugAPI.Instance.Log("IAPAPI MapSku");
    }

    public void PurchaseProduct(EnumConfigs.SkuNameCode skunamecode) {
        DebugAPI.Instance.Log("IAPAPI PurchaseProduct: " + skunamecode.ToString());
    }

    public void PurchaseSubscription(EnumConfigs.SkuNameCode skunamecode) {
        DebugAPI.Instance.Log("IAPAPI PurchaseSubscription: " + skunamecode.ToString());
    }

    void Awake() {
    }

    void Start() {
    }

    void Update() {
    }

    void OnDestroy() {
    } 
}
