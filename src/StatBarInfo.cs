/*
 * Per-boat stats and price, read by SwipeSimpleSelect for the stat bars and the lock cost.
 */
using UnityEngine;

public class StatBarInfo : MonoBehaviour
{
    public int speed;
    public int health;
    public int boost;
    public int cost;
}
