// Stand-in for the Unity engine (not Unity): NavMeshAgent moves straight toward its destination at its
// speed (there is no navigation mesh); NavMeshObstacle only holds its state.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public float radius = 0.5f;
        public float height = 2f;
        public int avoidancePriority = 50;
        public bool updatePosition = true;
        public bool updateRotation = true;
        public Vector3 velocity = Vector3.zero;
        bool hasPath;
        Vector3 goal = Vector3.zero;

        public Vector3 destination { get { return goal; } set { SetDestination(value); } }
        public bool SetDestination(Vector3 target) { goal = target; hasPath = true; return true; }
        public void ResetPath() { hasPath = false; velocity = Vector3.zero; }

        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, goal) : 0f; } }
        public Vector3 desiredVelocity
        {
            get { return hasPath && remainingDistance > stoppingDistance ? (goal - transform.position).normalized * speed : Vector3.zero; }
        }

        // Called each frame by the engine, as Unity moves its agents.
        void Update()
        {
            velocity = desiredVelocity;
            if (!hasPath || !updatePosition || velocity == Vector3.zero) return;
            float step = Mathf.Min(speed * Time.deltaTime, remainingDistance - stoppingDistance);
            Vector3 dir = velocity.normalized;
            transform.position += dir * step;
            if (updateRotation && (dir.x != 0 || dir.z != 0)) transform.rotation = Quaternion.LookRotation(new Vector3(dir.x, 0, dir.z));
        }
    }

    public class NavMeshObstacle : Behaviour
    {
        public bool carving;
    }
}
