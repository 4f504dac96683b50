using UnityEngine;

public class ExplosionFireballWhiteContrller : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        if (UIManager.Instance.ReturnIsOpenBGM())
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
