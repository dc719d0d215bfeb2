namespace MoreMountains.NiceVibrations
{
    // haptic types
    public enum HapticTypes
    {
        Selection, // called when entering a new option on a menu
        Success, // called when a task or action has been accomplished successfully
        Warning, // called when a task or action has succeeded but with warnings
        Failure, // called when a task or action has failed
        LightImpact, // used when an element impacts against another
        MediumImpact, // used when an element impacts against another
        HeavyImpact // used when an element impacts against another
    }
}
