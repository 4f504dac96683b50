using UnityEngine;

public class EmptyStackContrller : MonoBehaviour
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
        if(GameStatusManager.Instance.gamestate == GameStatusManager.GameState.GAME)
        {
            if (Vector3.Distance(player.transform.position, transform.position) <= 0.6f && !player.ReturnJumpStatus())
            {
                gameObject.GetComponent<Collider>().enabled = false;
                player.FallingDown(transform.position);
            }
        }


    }
}
