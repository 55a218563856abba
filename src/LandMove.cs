/*
 * Moves the object back and forth along a chain of flag points at a fixed speed, starting on the
 * first flag.
 */
using UnityEngine;

public class LandMove : MonoBehaviour
{
    [SerializeField] private Transform[] flags;
    [SerializeField] private float speed = 1f;
    private int index = 1;
    private int dir = 1;
    
    void Start()
    {
        transform.position = flags[0].position;
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position != flags[index].position){
            transform.position = Vector3.MoveTowards(transform.position , flags[index].position , speed * Time.deltaTime);
        }else{
            // On arrival the direction flips at either end, so with three flags the targets run 1,
            // 2, 1, 0, 1. At least two flags are needed because index starts at 1.
            if(index == flags.Length - 1)dir = -1;
            if(index == 0)dir = 1;
            index += dir;
        }
    }
}
