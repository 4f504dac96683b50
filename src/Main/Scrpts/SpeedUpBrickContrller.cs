using UnityEngine;

public class SpeedUpBrickContrller : MonoBehaviour
{
    private PlayerContrller player;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContrller>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameStatusManager.Instance.gamestate == GameStatusManager.GameState.GAME &&
            Vector3.Distance(player.transform.position, transform.position) <= 0.6f && !player.ReturnJumpStatus())
        {
            player.SpeedUp(transform);
        }
    }
}
