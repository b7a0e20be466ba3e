using UnityEngine;

public class Pow_Script : MonoBehaviour
{
    public float destroyTime;
    public Camera targetCam;

    // Start is called before the first frame update
    void Start()
    {
        // Removed destroyTime seconds after Start.
        Destroy(this.gameObject, destroyTime);
    }

    // Update is called once per frame
    void Update()
    {
        // targetCam must be assigned.
        transform.LookAt(targetCam.transform);
    }
}
