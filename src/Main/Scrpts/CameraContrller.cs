/*
 * Keeps the camera following the player-tagged object while the game is in the GAME state, holding
 * the starting x/z offset and leaving y fixed.
 */
using UnityEngine;

public class CameraContrller : MonoBehaviour
{
    private Transform player;
    private Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // The offset is player minus camera, so subtracting it from the player's position restores
        // the starting spacing.
        offset = player.position - transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameStatusManager.Instance.gamestate == GameStatusManager.GameState.GAME)
        {
            // Camera x is clamped to [-1, 1]: with offset x 0 and player x 3, x stops at 1.
            if (player.position.x - offset.x >= 1)
            {
                transform.position = new Vector3(1, transform.position.y, player.position.z - offset.z);
            }
            else if (player.position.x - offset.x <= -1)
            {
                transform.position = new Vector3(-1, transform.position.y, player.position.z - offset.z);
            }
            else
            {
                transform.position = new Vector3(player.position.x - offset.x, transform.position.y, player.position.z - offset.z);
            }
        }
    }

    public void RsetCamera()
    {
        transform.position = new Vector3(player.position.x - offset.x, transform.position.y, player.position.z - offset.z);
    }
}
