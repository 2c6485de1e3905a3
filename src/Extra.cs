/*
 * Serializable data for one shop accessory. It holds the icons, cost, stat bonuses and coin perks,
 * plus a runtime bought flag hidden from the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class Extra
{
    public string keyName;
    public Sprite icon;
    public Sprite description;
    [HideInInspector]
    public bool bought;

    public int extraSpeed;
    public int extraHealth;
    public int extraBoost;

    public bool coinMulti;
    public bool coinMagnet;

    public int cost;
}
