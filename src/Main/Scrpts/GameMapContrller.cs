/*
 * Keeps a moving run of map pieces under this object. Each frame it checks the oldest child, at
 * index 0, against the player's z position. Once the player is far enough past it, that piece is
 * destroyed and a new piece is added after the last child. Pieces come from mapPieceList: first in
 * list order, then at random.
 */
using UnityEngine;

public class GameMapContrller : MonoBehaviour
{
    public GameObject[] mapPieceList;
    private int mapPieceNumber;

    private GameObject player;
    private bool isDestroyingAndSpwanNew;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        mapPieceNumber = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Needs at least one child, or GetChild(0) throws. For example, with the first piece at
        // z=0, a player at z=52 triggers a swap but one at z=51.9 does not.
        if (player.transform.position.z - transform.GetChild(0).position.z >= 52 && !isDestroyingAndSpwanNew)
        {
            isDestroyingAndSpwanNew = true;
            // Destroy takes effect at the end of the frame, so the old piece is still a child
            // while the new one's position is worked out.
            Destroy(transform.GetChild(0).gameObject);
            SpawnFloorRule(GetNextSpwanPart());
            isDestroyingAndSpwanNew = false;
        }
    }

    /// <summary>
    /// 地板生成逻辑确保生成的路段正确
    /// </summary>
    /// <param name="mapPartIndex"></param>
    private void SpawnFloorRule(int mapPartIndex)
    {
        // Places the new piece 26 units beyond the current last child. For example, if the last
        // child is at z=52, the new piece goes to z=78.
        SpawnFloor(mapPieceList[mapPartIndex], new Vector3(0, 0, transform.GetChild(transform.childCount - 1).position.z + 26));
    }

    /// <summary>
    /// 生成地板
    /// </summary>
    /// <param name="spwanFloor"></param>
    /// <param name="spawnPos"></param>
    private void SpawnFloor(GameObject spwanFloor, Vector3 spawnPos)
    {
        Instantiate(spwanFloor, spawnPos, Quaternion.identity, transform);
    }

    /// <summary>
    /// 生成路段逻辑
    /// </summary>
    /// <returns></returns>
    private int GetNextSpwanPart()
    {
        int result = 0;
        // mapPieceNumber counts up through the list exactly once, so each prefab is used in order
        // before any random pick.
        if (mapPieceNumber < mapPieceList.Length)
        {
            result = mapPieceNumber;
            mapPieceNumber++;
        }
        else
        {
            // Random.Range with int arguments excludes the maximum, so this covers every valid
            // index.
            result = Random.Range(0, mapPieceList.Length);
        }
        return result;
    }
}
