// Stand-in for UnityEngine (the Unity engine): Space of a Transform rotation or translation.
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }
}
