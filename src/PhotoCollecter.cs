/*
 * Counts collected photos; Photo's trigger calls Pickup, which adds one to Totalpickups.
 */
using UnityEngine;

public class PhotoCollecter : MonoBehaviour
{
    public int Totalpickups;

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public void Pickup()
    {
        Totalpickups = Totalpickups + 1;
    }
}
