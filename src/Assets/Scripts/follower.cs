/*
 * Each frame, follows only the target's height, keeping fixed x and z and adding y as a vertical
 * offset.
 */
using UnityEngine;

public class follower : MonoBehaviour
{
    public GameObject target;
    public float x, y, z;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(x, y + target.transform.position.y, z);
    }
}
