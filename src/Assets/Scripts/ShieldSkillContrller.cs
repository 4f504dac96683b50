using UnityEngine;

public class ShieldSkillContrller : MonoBehaviour
{
    PlayerContrller player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContrller>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameStatusManager.Instance.gamestate == GameStatusManager.GameState.GAME)
        {
            transform.position = player.transform.position;
            if (player.shieldProtect)
            {
                transform.Rotate(Vector3.up * 100 * Time.deltaTime);
            }
        }
    }
}
