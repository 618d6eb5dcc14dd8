// Stand-in for the Unity engine, not the real one: the scripts only name this namespace.
namespace UnityEngine.UIElements
{
}
