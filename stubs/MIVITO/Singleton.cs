// Stand-in for the MIVITO game-center plug-in (not in this repository): a scene singleton and its video player.
// Nothing in this game places one in a scene, so Instance is null and the player is never asked to play. See README.
using UnityEngine;

namespace MIVITO.GameCenter.Scripts.Util
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        /// <summary>The one in the scene: this game's scenes hold none.</summary>
        public static T Instance { get { return null; } }
    }
}

namespace MIVITO.GameCenter.Scripts.Video
{
    using MIVITO.GameCenter.Scripts.Util;

    public class PlayerController : Singleton<PlayerController>
    {
        /// <summary>Starts its video; there is no video here.</summary>
        public void Play() { }
    }
}
