using UnityEngine;

public class DiamondContrller : MonoBehaviour
{
    private PlayerContrller player;
    private bool isUsed;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContrller>();
        isUsed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isUsed && GameStatusManager.Instance.gamestate == GameStatusManager.GameState.GAME &&
            Vector3.Distance(player.transform.position, transform.position) <= 0.5f)
        {
            isUsed = true;
            player.GetDiamond(this.gameObject);
        }
    }
}
