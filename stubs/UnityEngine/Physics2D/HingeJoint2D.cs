// Stand-in for UnityEngine.HingeJoint2D: keeps its angle limits (no joint is simulated).
namespace UnityEngine
{
    public struct JointAngleLimits2D
    {
        public float min;

        public float max;
    }

    public class HingeJoint2D : Behaviour
    {
        public bool useLimits;

        public JointAngleLimits2D limits;
    }
}
