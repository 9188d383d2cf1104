/*
 * Marks a spawn position that registers itself with InGameManager. BossSpawn or EnemySpawn later
 * create an enemy here, give it its own copy of the route and release it after a delay.
 */
using UnityEngine;

public class EnemySpawnTrigger : MonoBehaviour
{

    public enum SpawnDir
    {
        Non,
        Right,
        Left,
        Center,
    }

    public SpawnDir thisSpawnDir;


/// <summary>
/// [Feild Maps]
/// </summary>
    public float spawnRange;
    public int spawnEnemyMin;
    public int spawnEnemyMax;
    private int bossSelect;
    public Transform[] wavePoint;
    private int maxEnemyNumber;


    private void Start()
    {
        InGameManager.instance.enemySpawnPoint.Add(GetComponent<EnemySpawnTrigger>());
    }



    /// <summary>
    /// [Dungeon Maps]
    /// </summary>
    public void BossSpawn(GameObject boss, float enemyMoveDelayTime)
    {

        GameObject bossObject = Instantiate(boss, transform.position, Quaternion.identity);
        Enemy getBossEnemy = bossObject.GetComponent<Enemy>();

        // The copy must be in place before the new enemy's Start runs, which happens later and
        // reads the last waypoint to set lastPoint. Each enemy gets its own array holding the same
        // transforms.
        getBossEnemy.getWavePoint = new Transform[wavePoint.Length];

        getBossEnemy.AIStateMove(enemyMoveDelayTime);

        for (int i = 0; i < wavePoint.Length; i++)
        {
            getBossEnemy.getWavePoint[i] = wavePoint[i];
        }
    }

    public void EnemySpawn(GameObject enemy, float enemyMoveDelayTime)
    {
        GameObject enemyObject = Instantiate(enemy, transform.position, Quaternion.identity);
        Enemy getEnemy = enemyObject.GetComponent<Enemy>();

        getEnemy.getWavePoint = new Transform[wavePoint.Length];
        
        // AIStateMove only starts a timed coroutine, so calling it before the copy below still
        // leaves the route filled in before the state changes.
        getEnemy.AIStateMove(enemyMoveDelayTime);

        for (int i = 0; i < wavePoint.Length; i++)
        {
            getEnemy.getWavePoint[i] = wavePoint[i];
        }
    }
}
