/*
 * Serializable reward record: a coin range from minCoin to maxCoin, plus exp.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyDrop
{
    public int minCoin;
    public int maxCoin;
    public int exp;
}
