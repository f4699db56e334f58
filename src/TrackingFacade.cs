using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Game metrics. There is no analytics server here, so each metric is logged, with the data set
/// for it since the last one.
/// </summary>
public class TrackingFacade
{
    private readonly Dictionary<string, string> _metricData = new Dictionary<string, string>();
    private readonly Dictionary<string, DateTime> _timers = new Dictionary<string, DateTime>();

    /// <summary>
    /// Data sent with the next metric.
    /// </summary>
    public void setMetricData(string key, string value)
    {
        _metricData[key] = value;
    }

    public void LogCustomMetric(string name)
    {
        Send(name);
    }

    /// <summary>
    /// A timed metric runs until StopTimerMetric is called with "category: name".
    /// </summary>
    public void LogMetric(string name, string category, bool timed)
    {
        string key = category + ": " + name;
        if (timed)
            _timers[key] = DateTime.UtcNow;
        Send(key);
    }

    public void StopTimerMetric(string key)
    {
        DateTime start;
        if (!_timers.TryGetValue(key, out start))
        {
            Debug.LogWarning("Metric: no timer " + key);
            return;
        }
        _timers.Remove(key);
        Send(key + " took " + (DateTime.UtcNow - start).TotalSeconds.ToString("0.000") + "s");
    }

    void Send(string metric)
    {
        Debug.Log("Metric: " + metric + string.Concat(_metricData.Select(d => " " + d.Key + "=" + d.Value)));
        _metricData.Clear();
    }
}
