using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns one prefab every 8 seconds at one of two points until Time.time passes duration.
/// </summary>
public class ObjectSpawn : MonoBehaviour
{
    public GameObject objectPrefab; // Préfabriqué de l'objet à instancier
    public GameObject objectPrefab2;
    public GameObject objectPrefab3;
    public Transform spawnPoint1; // Point de spawn vide 1
    public Transform spawnPoint2; // Point de spawn vide 2
    public float duration; // Durée pendant laquelle les objets doivent être instanciés
    public bool spawnRandomly; // Indique si l'instanciation doit être aléatoire entre les deux points de spawn
    public bool x2;
    public bool x4;
    public bool x8;
    public ScorePitUpdate scorePit;

    void Start()
    {
        // Démarrer la coroutine pour commencer l'instanciation aléatoire
        StartCoroutine(SpawnObjectsRandomly());
    }

    // Coroutine pour instancier les objets de manière aléatoire
    IEnumerator SpawnObjectsRandomly()
    {
        // Compared with Time.time, which counts from app start, so duration is an absolute time,
        // not a length.
        while (Time.time < duration)
        {
            // Choisir un point de spawn aléatoire parmi les deux spécifiés
            Transform randomSpawnPoint = spawnRandomly ? (Random.value < 0.5f ? spawnPoint1 : spawnPoint2) : spawnPoint1;

            // Obtenir la position et la rotation du point de spawn sélectionné
            Vector3 spawnPosition = randomSpawnPoint.position;
            Quaternion spawnRotation = randomSpawnPoint.rotation;

            var prefab = objectPrefab;
            // More than five negative steps switch the prefab for this spawn. The first flag still
            // set picks it and is then cleared, so each stage is used once. The counter resets
            // even when no flag is left.
            if (scorePit.marcheNegative > 5)
            {
                if(x2)
                {
                    prefab = objectPrefab;
                    x2 = false;
                }
                else if(x4)
                {
                    prefab = objectPrefab2;
                    x4 = false;
                }
                else if(x8)
                {
                    prefab = objectPrefab3;
                    x8 = false;
                }

                scorePit.marcheNegative = 0;
            }

            // Instancier l'objet prédéfini à la position et à la rotation du point de spawn sélectionné
            GameObject newObject = Instantiate(prefab, spawnPosition, spawnRotation);
            // The lifetime equals the spawn interval, so about one object exists at a time.
            Destroy(newObject, 8f);

            yield return new WaitForSeconds(8f);
        }

        
    }

    public void StopSpawn()
    {
        StopAllCoroutines();
    }
}
