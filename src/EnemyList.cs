/*
 * Holds inspector data for a stage's spawn list and wave settings.
 */
using UnityEngine;

public class EnemyList : MonoBehaviour
{

    public SpawnList enemyList;
    public int maxWave;
    public int firstPage;
    public int firstSpawnCount;
}
