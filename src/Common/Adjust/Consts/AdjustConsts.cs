/*
 * Holds string constants for Adjust tracking keys, such as the level-index parameter name.
 */
namespace Common.Adjust.Consts
{
    public static class AdjustConsts
    {
        public const string LevelIndex = "LevelIndex";
        public const string EventId = "";
    }
}
