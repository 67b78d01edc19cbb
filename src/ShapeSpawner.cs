/*
 * GoEnum spawns the prefabs in shapes in order, 2.75 seconds apart, at startPos plus the matching
 * shapesTrans offset, and Update slides every tracked shape 1.2 units per second along its local
 * negative X.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShapeSpawner : MonoBehaviour
{
    public GameObject[] shapes;
    public Vector3[] shapesTrans;
    public List<GameObject> shapeInGame;
    public Transform startPos;

    public void Update()
    {
        
        foreach (var item in shapeInGame)
        {
            item.transform.Translate(new Vector3(-1.2f, 0, 0) * Time.deltaTime) ;
        }
    }

    public void GoEnum()
    {
        StartCoroutine(SpawnShapeIenum());
    }

    public IEnumerator SpawnShapeIenum()
    {
        // shapesTrans needs at least as many entries as shapes, since both use index i.
        for (int i = 0; i < shapes.Length; i++)
        {
            shapeInGame.Add(Instantiate(shapes[i], startPos.position + shapesTrans[i], Quaternion.identity));
            yield return new WaitForSeconds(2.75f);
        }
    }
}
