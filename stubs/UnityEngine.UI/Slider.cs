// Stand-in for Unity UI, not the real one: a slider that keeps its value; nothing is drawn.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }
}
