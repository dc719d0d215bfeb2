// Stand-in for UnityEngine.Rendering (the Unity engine): src imports the namespace and uses nothing from it.
namespace UnityEngine.Rendering
{
    public enum CompareFunction
    {
        Disabled,
        Never,
        Less,
        Equal,
        LessEqual,
        Greater,
        NotEqual,
        GreaterEqual,
        Always
    }
}
