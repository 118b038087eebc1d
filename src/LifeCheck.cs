/*
 * Keeps a lives counter in the PlayerPrefs key "life", capped at maxLife, and shows it in UL_life.
 * Each lost life appends an HH:mm:ss stamp to the shared noDestroy timelist. Update gives back one
 * life once CD seconds have passed since the oldest stamp, and shows the remaining wait in
 * RecoverTime. Pausing or quitting saves the stamps and the current date fields. On start or
 * regained focus, and only while noDestroy's Ischeck is set, ChecTimelist reloads them: it refills
 * fully on a new date, or otherwise catches up on the refills that fell due meanwhile.
 */
using System;
using System.Globalization;
using UnityEngine;

public class LifeCheck : MonoBehaviour {

    public const int life = 5;
    /// <summary>
    /// Set in Awake, so it holds the most recently awakened instance.
    /// </summary>
    public static LifeCheck _lifecheck;
    public UILabel UL_life;
    public string recordTime;
    public string[] SpliteTimes;
    public string[] SpliteTimes2;
    private float currentSecond;
    private float targetSecond;
    private bool isit;

    public UILabel RecoverTime;
    public int m_life;
    public float cdTime = 20f;
    public float CD = 30f;
    /// <summary>
    /// Update clamps m_life to this value, and Addlife clamps the stored count to it.
    /// </summary>
    private int maxLife = 15;
    public string[] YYDD;
    private bool isFocus;
	

	void Awake () {
        _lifecheck = this;
    }

    
	void Start () {
        // Clearing Ischeck makes the restore run once per time it is set; the one second delay
        // comes from Invoke.
        if (noDestroy._getInstance.Ischeck)
        {
            noDestroy._getInstance.Ischeck = false;
            Invoke("ChecTimelist", 1f);

        }
	}

    /// <summary>
    /// Resets both the stored and the shown lives to maxLife without touching the stamps.
    /// </summary>
    public void Init()
    {
        print("22222222");
        PlayerPrefs.SetInt("life", maxLife);
        m_life = PlayerPrefs.GetInt("life");
        UL_life.text = m_life.ToString();
    }
    private void Update()
    {
        if (m_life > maxLife)
        {
            m_life = maxLife;
        }

        if (Input.GetKeyDown(KeyCode.J))
        {
            subtractionlife();
        }


        if (Input.GetKeyDown(KeyCode.K))
        {
            Addlife(1);
        }
        // Refilling runs only below the cap and with a pending stamp; timelist[0] is the oldest
        // one.
        if (m_life < maxLife && noDestroy._getInstance.timelist.Count > 0)
        {

            SpliteTimes2 = DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture).Split(':');
            string[] timeset = noDestroy._getInstance.timelist[0].Split(':');

            // Seconds since midnight, for example 10:01:10 gives 36000 + 60 + 10 = 36070.
            currentSecond = (SecondCalculate(float.Parse(SpliteTimes2[0]), 0) + SecondCalculate(float.Parse(SpliteTimes2[1]), 1) +
                             float.Parse(SpliteTimes2[2]));
            targetSecond = (SecondCalculate(float.Parse(timeset[0]), 0) + SecondCalculate(float.Parse(timeset[1]), 1) +
                            float.Parse(timeset[2]));
            // A stamp later than now was made before midnight.
            if (currentSecond < targetSecond)
            {
                currentSecond += 86400;
            }

            if (currentSecond - targetSecond >= CD)
            {
                if (noDestroy._getInstance.timelist.Count > 1)
                {
                    // Overwriting the next stamp with the current time makes its wait start now
                    // rather than at its own loss time.
                    noDestroy._getInstance.timelist[1] = System.DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                }
                // Reaching the cap leaves nothing to recover, so all stamps are dropped.
                if ((PlayerPrefs.GetInt("life") + 1) >= maxLife)
                {

                    PlayerPrefs.SetInt("life", maxLife);
                    noDestroy._getInstance.timelist.Clear();
                    m_life = maxLife;
                    UL_life.text = maxLife.ToString();
                }
                else
                {
                    PlayerPrefs.SetInt("life", PlayerPrefs.GetInt("life") + 1);
                    m_life = PlayerPrefs.GetInt("life");
                    UL_life.text = m_life.ToString();
                    noDestroy._getInstance.timelist.RemoveAt(0);
                }
            }
            // Countdown is CD minus the elapsed seconds, for example CD 30 with 12 elapsed shows
            // 00:00:18.
            RecoverTime.text = FloatToTime((int)(CD - Mathf.Abs(targetSecond - currentSecond)));
        }
        else
        {
            RecoverTime.text = String.Empty;
        }

    }

    /// <summary>
    /// Adds id to the stored count; landing at or above maxLife stores maxLife and clears every
    /// pending stamp.
    /// </summary>
    public void Addlife(int id)
    {
        if ((PlayerPrefs.GetInt("life") + id) >= maxLife)
        {
            PlayerPrefs.SetInt("life", maxLife);
            noDestroy._getInstance.timelist.Clear();
        }
        else
        {
            PlayerPrefs.SetInt("life", PlayerPrefs.GetInt("life") + id);
        }
        m_life = PlayerPrefs.GetInt("life");
        UL_life.text = m_life.ToString();
    }


    /// <summary>
    /// At zero lives nothing changes and no stamp is added; otherwise each lost life queues one
    /// stamp, in time order.
    /// </summary>
    public void subtractionlife()
    {
        YYDD = System.DateTime.Now.ToString().Split('/', ' ', ':');
        if (m_life==0)
        {
            return;
        }
        m_life--;
        PlayerPrefs.SetInt("life", m_life);
        recordTime = System.DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        UL_life.text = m_life.ToString();
        noDestroy._getInstance.timelist.Add(recordTime);
    }

    /// <summary>
    /// Ttype 0 treats value as hours and 1 as minutes, returning seconds; any other Ttype returns
    /// 0.
    /// </summary>
    public float SecondCalculate(float value, int Ttype)
    {
        if (Ttype == 0)
        {
            return value * 60 * 60;
        }
        if (Ttype == 1)
        {
            return value * 60;
        }
        return 0;
    }

    public string FloatToTime(int value)
    {
        return TimeSpan.FromSeconds(value).ToString();
    }

    private void OnApplicationQuit()
    {
        if (noDestroy._getInstance.timelist.Count > 0)
        {
            // With the invariant culture the text reads month/day/year, so fields 0 and 1 are
            // month and day, which ChecTimelist compares against.
            string[] YYDD = DateTime.Now.ToString(CultureInfo.InvariantCulture).Split('/', ' ', ':');
            PlayerPrefs.SetString("YY", YYDD[0]);
            PlayerPrefs.SetString("DD", YYDD[1]);
            PlayerPrefs.SetInt("timecount", noDestroy._getInstance.timelist.Count);
            for (int i = 0; i < noDestroy._getInstance.timelist.Count; i++)
            {
                // Stamps are stored by index under timeRecord_, with timecount giving how many to
                // read back.
                PlayerPrefs.SetString("timeRecord_" + i, noDestroy._getInstance.timelist[i]);
            }
        }
    }
    private void OnApplicationPause()
    {
        if (noDestroy._getInstance.timelist.Count > 0)
        {
            string[] YYDD = DateTime.Now.ToString(CultureInfo.InvariantCulture).Split('/', ' ', ':');
            PlayerPrefs.SetString("YY", YYDD[0]);
            PlayerPrefs.SetString("DD", YYDD[1]);
            PlayerPrefs.SetInt("timecount", noDestroy._getInstance.timelist.Count);
            for (int i = 0; i < noDestroy._getInstance.timelist.Count; i++)
            {
                PlayerPrefs.SetString("timeRecord_" + i, noDestroy._getInstance.timelist[i]);
            }
        }
    }

    private void OnApplicationFocus()
    {
        // Flips on each call, so every second call is treated as gaining focus.
        isFocus = !isFocus;
        if (isFocus)
        {
            if (noDestroy._getInstance.Ischeck)
            {
                noDestroy._getInstance.Ischeck = false;
                Invoke("ChecTimelist", 1f);

            }
        }
    }

    private void ChecTimelist()
    {
        // The stored count is reloaded before any refill, so Addlife below builds on it.
        m_life = PlayerPrefs.GetInt("life");
        UL_life.text = m_life.ToString();
        string YY_D = PlayerPrefs.GetString("YY");
        string DD_D = PlayerPrefs.GetString("DD");
        string[] YYDD = System.DateTime.Now.ToString(CultureInfo.InvariantCulture).Split('/', ' ', ':');
        // With no saved date the day check is skipped and only the saved stamps are used.
        if (YY_D.Length > 0)
        {
            // A first or second date field (month and day) other than the saved one counts as a new
            // day, which means a full refill and the stamps are discarded.
            if (int.Parse(YY_D) != int.Parse(YYDD[0]) || int.Parse(DD_D) != int.Parse(YYDD[1]))
            {
                m_life = maxLife;
                PlayerPrefs.SetInt("life", m_life);
                UL_life.text = m_life.ToString();
                noDestroy._getInstance.timelist.Clear();
                return;
            }
        }

        // Saved stamps are appended after any already in timelist.
        int time = PlayerPrefs.GetInt("timecount");
        for (int i = 0; i < time; i++)
        {
            noDestroy._getInstance.timelist.Add(PlayerPrefs.GetString("timeRecord_" + i));
        }

        if (noDestroy._getInstance.timelist.Count > 0)
        {
            SpliteTimes2 = DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture).Split(':');
            currentSecond = (SecondCalculate(float.Parse(SpliteTimes2[0]), 0) + SecondCalculate(float.Parse(SpliteTimes2[1]), 1) +
                             float.Parse(SpliteTimes2[2]));
            string[] timeset = noDestroy._getInstance.timelist[0].Split(':');
            targetSecond = (SecondCalculate(float.Parse(timeset[0]), 0) + SecondCalculate(float.Parse(timeset[1]), 1) +
                            float.Parse(timeset[2]));

            // Drops stamps whose refill time has passed, a life for each, treating later stamps as
            // CD apart. For example, with three stamps, the oldest at 10:00:00, now 10:01:10 and
            // CD 30, two are removed and the target stops at 10:01:00, where the third one's wait
            // starts.
            while (noDestroy._getInstance.timelist.Count > 0 && currentSecond - targetSecond >= CD)
            {
                if (noDestroy._getInstance.timelist.Count > 1)
                {
                    // The target moves forward by CD only while a later stamp remains to inherit
                    // it.
                    targetSecond += CD;
                }
                noDestroy._getInstance.timelist.RemoveAt(0);
                Addlife(1);
            }
            if (noDestroy._getInstance.timelist.Count > 0)
            {
                // The oldest remaining stamp is rewritten to the advanced target as HH:mm:ss, for
                // example 36060 seconds becomes 10:01:00, so Update measures that stamp's wait
                // from there.
                noDestroy._getInstance.timelist[0] = FloatToTime((int)targetSecond);
            }
        }
        // The label is set once more so that it shows the lives after the refills.
        UL_life.text = m_life.ToString();
    }
}
