// Stand-in for the MIVITO game-center plug-in (not in this repository): a scene singleton and its video player.
// The player only records that it plays; nothing in this game places one in a scene. See README.
using UnityEngine;

namespace MIVITO.GameCenter.Scripts.Util
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        /// <summary>The one in the scene; null when there is none.</summary>
        public static T Instance { get { return instance; } }

        protected virtual void Awake() { instance = this as T; }
    }
}

namespace MIVITO.GameCenter.Scripts.Video
{
    using MIVITO.GameCenter.Scripts.Util;

    public class PlayerController : Singleton<PlayerController>
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }
}
