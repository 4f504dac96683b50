using UnityEngine;

public class RotateStack : MonoBehaviour
{
    Transform axisTransform;
    PlayerContrller player;
    bool isSlowDown;
    int rotateSpeed = 100;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContrller>();
        axisTransform = transform.Find("Axis");
    }

    // Update is called once per frame
    void Update()
    {
        if(GameStatusManager.Instance.gamestate == GameStatusManager.GameState.GAME)
        {
            axisTransform.Rotate(Vector3.up * rotateSpeed * Time.deltaTime);
        }
    }
}
