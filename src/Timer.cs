/*
 * Measures time against Time.time. Start records the start time and applies any duration queued by
 * SetDuration. The expiry checks compare the elapsed time with that duration.
 */
using UnityEngine;

public class Timer {
    private float startTime;
    private float duration;
    private float newDuration;
    private bool started;

    public Timer(float duration) {
        this.duration = duration;
        newDuration = duration;
    }

    public void Start() {
        // Calls while already started are ignored, so they do not restart the timer or apply a new
        // duration.
        if (!started) {
            started = true;
            startTime = Time.time;
            duration = newDuration;
        }
    }

    //Will not get updated until the next Timer.Start() is called
    public void SetDuration (float newDuration) {
        this.newDuration = newDuration;
    }

    public bool Started() {
        return started;
    }

    public bool IsSetAndHasExpired() {
        return started && Time.time >= startTime+duration;
    }

    public bool IsSetAndHasExpiredIfSoReset() {
        bool returnVal = IsSetAndHasExpired();
        if (returnVal) {
            Reset();
        }
        return returnVal;
    }

    public bool HasExpired() {
        // This check ignores started, so a timer that was never started (startTime 0) reads as
        // expired once Time.time reaches the duration.
        return Time.time >= startTime+duration;
    }

    public bool HasExpiredIfSoReset() {
        bool returnVal = HasExpired();
        if (returnVal) {
            Reset();
        }
        return returnVal;
    }

    public void Reset() {
        // Only clears the flag; the next Start records a new start time.
        started = false;
    }
}
