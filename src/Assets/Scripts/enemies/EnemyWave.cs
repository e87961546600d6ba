using UnityEngine;

public class EnemyWave : MonoBehaviour {

    public GameObject enemyPrefab;
    public int[] enemiesInWave;
    public float spawnInterval = 1f;
    public bool runWave;

    int currentWave;
    int spawnedInWave;
    float spawnTimer;

    //пока волна запущена, выпускать врагов по одному через интервал
    void Update ()
    {
        if (runWave == false)
        {
            return;
        }

        spawnTimer += Time.deltaTime;
        // The timer goes back to 0 and drops the overshoot, so spawns are at least spawnInterval
        // apart.
        if (spawnTimer >= spawnInterval)
        {
            spawnTimer = 0;
            Instantiate(enemyPrefab, transform.position, transform.rotation);
            spawnedInWave++;
            // The wave shown is 1-based.
            UIManager._instance.UpdateWave(currentWave + 1, enemiesInWave.Length);

            //все враги волны вышли: остановить волну (после последней волны кнопка новой волны не нужна)
            if (spawnedInWave == enemiesInWave[currentWave])
            {
                spawnedInWave = 0;
                currentWave++;
                if (currentWave < enemiesInWave.Length)
                {
                    GameManager._instance.StopWave();
                }
                else
                {
                    // currentWave now equals the length, so runWave must stay false or the next
                    // Update indexes past the array.
                    runWave = false;
                }
            }
        }
    }
}
