/*
 * A component whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;

public class NobodyManager : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
