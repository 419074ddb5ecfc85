// Stand-in for the Invector character controller, a paid Unity asset that is not served here:
// only the members the Enemy scripts use, and no AI. The fighting is the host's "hit" command.
using UnityEngine;

namespace Invector
{
    public class vWaypointArea : MonoBehaviour
    {
    }
}

namespace Invector.CharacterController
{
    public class vCharacter : MonoBehaviour
    {
        public float currentHealth;
    }

    public class v_AIController : vCharacter
    {
        public vWaypointArea pathArea;
    }
}
