/*
 * Turns a footstep object on while any of W, A, S or D is held, and off when the last of them is
 * released. The four flags record this frame's held keys, so each key-up check can see whether
 * another movement key is still keeping the footsteps going.
 */
using UnityEngine;

public class Footsteps : MonoBehaviour
{
    [SerializeField]  private  GameObject FootStep;

    [SerializeField] private bool W;
    [SerializeField] private bool A;
    [SerializeField] private bool D;
    [SerializeField] private bool S;

    private void Start()
    {
        FootStep.SetActive(false);
    }

    private void Update()
    {
        // The flags are set before the key-up checks below, so a key released this frame already
        // reads false.
        if (Input.GetKey(KeyCode.W))
        {
            W = true;
            footsteps();
        }
        else
        {
            W = false;
        }
        if (Input.GetKey(KeyCode.A))
        {
            A = true;
            footsteps();
        }
        else
        {
            A= false;
        }
        if (Input.GetKey(KeyCode.D))
        {
            D = true;
            footsteps();
        }
        else
        {
            D = false;
        }
        if (Input.GetKey(KeyCode.S))
        {
            S = true;
            footsteps();
        }
        else
        {
            S = false;
        }
        if (Input.GetKeyUp(KeyCode.W))
        {
            // Example: releasing W while D is held leaves D true, so the footsteps continue.
            if (D == false && A == false && S == false)
            {
                stopfootsteps();
            }
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            if (D == false && W == false && S == false)
            {
                stopfootsteps();
            }
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            if ( W == false && A == false && S == false)
            {
                stopfootsteps();
            }
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            if (D == false && A == false && W == false)
            {
                stopfootsteps();
            }
        }
    }

    private void footsteps()
    {
        FootStep.SetActive(true);
    }

    private void stopfootsteps()
    {
        FootStep.SetActive(false);
    }
}
