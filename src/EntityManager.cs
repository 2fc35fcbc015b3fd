/*
 * Keeps one persistent spawner whose coroutine loops forever. Each round it creates a random
 * number of enemies, each from a random prefab at a random spawn point, and records them. It then
 * waits a random interval. The ranges are public fields, so other code can change them between
 * rounds, and DestroyAll destroys every enemy in the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EntityManager : MonoBehaviour
{

    //The script spawns in different types of enemies
    //at different locations along a random amount of times.
    public static EntityManager _instance = null;

    [SerializeField]
    private List<Transform> SpawnPoints;
    [SerializeField]
    private List<GameObject> EnemyPrefabList;
    private IEnumerator spawnCode;
    public MinMaxPairf TimeBetweenSpawn;
    public MinMaxPairf NumberOfSpawns;
    List<GameObject> EnemyList = new List<GameObject>();

    [System.Serializable]
    public class MinMaxPair
    {
        public int Min;
        public int Max = 1;

        public int Value
        {
            get
            {
                // The integer Random.Range leaves out its upper bound, so Max + 1 makes Max itself
                // reachable; Min 0 and Max 1 give 0 or 1.
                return Random.Range(Min, Max+ 1);
                
            }
            
        }
    }
    [System.Serializable]
    public class MinMaxPairf
    {
        public float Min;
        public float Max = 1f;
        
        /// <summary>
        /// The float Random.Range includes both bounds.
        /// </summary>
        public float Value => Random.Range(Min, Max);
    }

    void Start()
    {
        spawnCode = SpawnSequence();
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
            // Only the surviving instance spawns, its first batch at once.
            StartCoroutine(spawnCode);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    private void OnDestroy()
    {
        // Stops this object's own sequence.
        StopCoroutine(spawnCode);
    }
    public static void DestroyAll()
    {
        foreach (GameObject enemy in _instance.EnemyList)
        {
            Destroy(enemy);
        }
    }

    IEnumerator SpawnSequence()
    {
        for ( ; ; )
        {
            // The count is truncated and the loop runs down to zero inclusive, so a value of 2.7
            // becomes 2 and spawns three enemies.
            for (int spawnAmount = (int)NumberOfSpawns.Value; spawnAmount >= 0; spawnAmount--)
            {
                // Both lists must be non-empty, or the index lookups below fail.
                int selectedEnemyPrefab = Random.Range(0, EnemyPrefabList.Count);
                int selectedSpawnPoint = Random.Range(0, SpawnPoints.Count);
                GameObject enemy = Instantiate(EnemyPrefabList[selectedEnemyPrefab], SpawnPoints[selectedSpawnPoint].transform.position, Quaternion.identity);
                EnemyList.Add(enemy);
            }

            yield return new WaitForSeconds(TimeBetweenSpawn.Value);
        }
    }
}
