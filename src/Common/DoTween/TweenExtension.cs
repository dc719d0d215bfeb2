/*
 * Computes an elastic ease-out curve value for an elapsed time, snapping to 0 and 1 near the ends
 * and filling in defaults for period and amplitude.
 */
using System;

namespace Common.DoTween
{
    public static class TweenExtension
    {
        public static float SlowOutElastic(float time, float duration, float overshootOrAmplitude, float period)
        {
            // This start test uses raw time, but the assignment in the next condition divides time
            // by duration, so all later maths works on the 0–1 fraction.
            if (Math.Abs(time) < 0.01d)
            {
                return 0;
            }
            else if (Math.Abs((time = time / duration) - 1) < 0.01d)
            {
                return 1;
            }
            else
            {
                if (Math.Abs(period) < 0.01d)
                {
                    period = duration * 0.3f;
                }
                float s;
                // An amplitude below 1 is raised to 1 and uses s = period/4, which is the same
                // shift Asin gives at amplitude exactly 1.
                if (overshootOrAmplitude < 1)
                {
                    overshootOrAmplitude = 1;
                    s = period / 4;
                }
                else
                {
                    s = period / (float) (2 * Math.PI) * (float) Math.Asin(1 / overshootOrAmplitude);
                }

                // The exponent is -20 times the normalised time, so the swing decays fast; at the
                // midpoint the envelope is already 2^-10.
                return (float) (overshootOrAmplitude * Math.Pow(2, -10 * time * 2) *
                                Math.Sin((time * duration - s) * (float) (2 * Math.PI) / period) + 1);
            }
        }
    }
}
