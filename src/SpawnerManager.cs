/*
 * Spawns obstacles without end in two lanes, above and below, each driven by its own coroutine,
 * and can freeze the scene. Each spawn picks a random prefab, gives it a constant leftward
 * velocity of worldSpeed and inverts gravity in the lower lane. OnPauseWorld disables scripts and
 * removes 2D rigidbodies on every active object outside the UI layer except this one, then stops
 * both coroutines through the enumerators kept in Start.
 */
using UnityEngine;

public class SpawnerManager : MonoBehaviour {
    [System.Serializable]
    public struct SpawnableInfo {
        public Spawnable spawnable;
        /// <summary>
        /// Extra seconds added to the random interval after this entry spawns.
        /// </summary>
        public float waitAtLeast;
    }
    public SpawnableInfo[] aboveObstacles;
    public SpawnableInfo[] belowObstacles;
    [SerializeField] private Transform spawningPointAbove;
    [SerializeField] private Transform spawningPointBelow;
    [SerializeField] private float minSpawnInterval;
    [SerializeField] private float maxSpawnInterval;
    [SerializeField] private float worldSpeed;
    private System.Collections.IEnumerator aboveSpawningCoro;
    private System.Collections.IEnumerator belowSpawningCoro;
    /// <summary>
    /// Layer index of "UI", resolved in Start; objects on that layer are left running by
    /// OnPauseWorld.
    /// </summary>
    int UILayerIndex;


    void Start(){
        //To help with contact listenings
        Physics2D.queriesStartInColliders = false;
        UILayerIndex = LayerMask.NameToLayer("UI");
        bool startAboveFirst = Random.Range(0f, 1f) > 0.5f;
        // The enumerators are stored so that OnPauseWorld can stop exactly these coroutines.
        aboveSpawningCoro = StartSpawning(true, aboveObstacles, startAboveFirst);
        belowSpawningCoro = StartSpawning(false, belowObstacles, !startAboveFirst);
        StartCoroutine(aboveSpawningCoro);
        StartCoroutine(belowSpawningCoro);  
    }

    System.Collections.IEnumerator StartSpawning(bool above, SpawnableInfo[] spawnableInfos, bool startBefore){
        if(!startBefore){
            // The lane that does not start first waits 2 to 3 seconds, so the two lanes begin
            // staggered.
            yield return new WaitForSeconds(Random.Range(2.0f, 3.0f));
        }
        while(true){
            // The integer Range excludes its maximum, so the index is valid; an empty array yields
            // 0 and indexing it throws.
            int randomIndex = UnityEngine.Random.Range(0, spawnableInfos.Length);
            Spawnable obstacle = Instantiate(spawnableInfos[randomIndex].spawnable, above ? spawningPointAbove.position : spawningPointBelow.position, Quaternion.identity);
            ConstantVelocity2D vel = obstacle.gameObject.AddComponent<ConstantVelocity2D>();
            vel.setVelocity(new Vector2(-worldSpeed, 0));
            if(!above){
                // A negative gravity scale reverses gravity for lower-lane obstacles; the prefab
                // must have a Rigidbody2D or this throws.
                obstacle.GetComponent<Rigidbody2D>().gravityScale = -1;
            }
            // Example: min 1, max 2 and waitAtLeast 0.5 give a wait between 1.5 and 2.5 seconds
            // before the next spawn in this lane.
            float t = UnityEngine.Random.Range(this.minSpawnInterval, this.maxSpawnInterval) + spawnableInfos[randomIndex].waitAtLeast;
            yield return new WaitForSeconds(t);
        }
    }
    public void OnPauseWorld(){
        GameObject[] objects = GameObject.FindObjectsOfType<GameObject>();
        foreach(GameObject go in objects){
            //Freezes everything except UI and Spawner
            if(go != gameObject && go.layer != UILayerIndex){
                
                MonoBehaviour[] comps = go.GetComponents<MonoBehaviour>();
                foreach(MonoBehaviour mono in comps){
                    mono.enabled = false;
                }
                Rigidbody2D[] rigids = go.GetComponents<Rigidbody2D>();
                foreach(Rigidbody2D rigid in rigids){
                    rigid.velocity = Vector2.zero;
                    // Bodies are stopped and then removed rather than just disabled.
                    Destroy(rigid);
                }
            }
        }
        // This object is skipped by the loop above, so its spawning coroutines would keep running
        // unless stopped here.
        StopCoroutine(aboveSpawningCoro);
        StopCoroutine(belowSpawningCoro);
    }

    
}
