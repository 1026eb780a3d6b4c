// Stand-in for the Unity engine, not the engine: bodies, colliders and rays, with no solver. The host says
// which objects touch (Host.Touch and Host.Part); a body only moves by its velocity.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64
    }

    // Mass 1.
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float maxAngularVelocity = 7, angularDrag = 0.05f;
        public RigidbodyConstraints constraints;

        public Quaternion rotation
        {
            get => transform.rotation;
            set => transform.rotation = value;
        }

        public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;

        public void AddTorque(Vector3 torque) => AddTorque(torque, ForceMode.Force);

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            angularVelocity = angularVelocity + (mode == ForceMode.Impulse ? torque : torque * Time.deltaTime);
            if (angularVelocity.magnitude > maxAngularVelocity)
                angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }

        public void MovePosition(Vector3 position) => transform.position = position;
        public void MoveRotation(Quaternion rot) => transform.rotation = rot;
    }

    // A ray meets it as a sphere of `radius` around its object.
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public float radius = 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public struct ContactPoint
    {
        public Vector3 normal;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest enabled collider the ray meets within maxDistance, not counting one it starts inside.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Host.Live<Collider>())
            {
                Vector3 o = origin - c.transform.position;
                float b = Vector3.Dot(o, d), outside = Vector3.Dot(o, o) - c.radius * c.radius, disc = b * b - outside;
                if (!c.enabled || outside < 0 || disc < 0)
                    continue;
                float t = -b - System.MathF.Sqrt(disc);
                if (t >= 0 && t <= best)
                {
                    best = t;
                    hitInfo = new RaycastHit { point = origin + d * t, collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
