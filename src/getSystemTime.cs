/*
 * Shows the local clock on this object's text component, rewriting it every second starting
 * immediately when the scene starts.
 */
using System;
using TMPro;
using UnityEngine;

public class getSystemTime : MonoBehaviour
{
    private float repeatTime = 1f;
    public TextMeshProUGUI _systemTime;
    private int hours;
    private int minutes;

    private void Start()
    {
        _systemTime = GetComponent<TextMeshProUGUI>();
        InvokeRepeating("PrintCurrentSystemTime", 0f, repeatTime);
    }

    private void PrintCurrentSystemTime()
    {
        DateTime now = DateTime.Now;
        hours = now.Hour;
        minutes = now.Minute;

        // The "00" format pads to two digits, so 9:05 shows as 09:05.
        _systemTime.text = hours.ToString("00") + ":" + minutes.ToString("00");
    }
}
