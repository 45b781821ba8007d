/*
 * A component with an empty Start and Update; it does nothing at runtime.
 */
using UnityEngine;

public class NavMeshCreator : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
