/*
 * Counts a shared anxiety meter down by one per physics step and reports which band it is in
 * through four flags that the lamp scripts read.
 */
using UnityEngine;

public class AnxietyTimer : MonoBehaviour
{
    public int AnxietyMeter = 5000;
    public bool OnR1Timer, OnR2Timer, OnR3Timer, AnxiousTimer;

    void FixedUpdate()
    {
        AnxietyTime();
    }

    public void AnxietyTime()
    {
        // From 5000, band one begins after 1001 steps at 3999. The values 4000, 2500, 1000, 500
        // and 0 set no flag.
        AnxietyMeter--;

        if (AnxietyMeter > 2500 && AnxietyMeter < 4000)
        {
            OnR1Timer = true;
        }
        else
        {
            OnR1Timer = false;
        }

        if (AnxietyMeter > 1000 && AnxietyMeter < 2500)
        {
            OnR2Timer = true;
        }
        else
        {
            OnR2Timer = false;
        }

        if (AnxietyMeter > 500 && AnxietyMeter < 1000)
        {
            OnR3Timer = true;
        }
        else
        {
            OnR3Timer = false;
        }

        if (AnxietyMeter > 0 && AnxietyMeter < 500)
        {
            AnxiousTimer = true;
        }
        else
        {
            AnxiousTimer = false;
        }

        // This clamp holds the meter at 0 once it runs out.
        if(AnxietyMeter < 0)
        {
            AnxietyMeter = 0;
        }
    }
}
