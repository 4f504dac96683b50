using UnityEngine;

public class FloorContrller : MonoBehaviour
{
    private bool isCheckPoint;

    private PlayerContrller player;

    // Start is called before the first frame update
    void Start()
    {
        if (this.gameObject.tag == "CheckPoint")
        {
            isCheckPoint = true;
            player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContrller>();
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isCheckPoint)
        {
            // Exact float comparison: this fires only when the floor sits at a whole-number z
            // equal to the player's floored z.
            if (transform.position.z == Mathf.Floor(player.transform.position.z))
            {
                // Cleared first so the checkpoint is recorded once.
                isCheckPoint = false;
                player.checkPoint = (int)Mathf.Floor(transform.position.z);
            }
        }
    }
}
