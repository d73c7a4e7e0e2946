// Stand-in for UnityEngine.SceneManagement: scenes are built by the host's registered builders at the end of a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>A scene as the build settings list it.</summary>
    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }

        public int buildIndex { get; }
    }

    /// <summary>
    /// Loads scenes by build index or name; a load happens at the end of the frame.
    /// </summary>
    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static Scene active = new Scene("", -1);
        static int? pending;

        public static event Action<Scene> sceneUnloaded;

        /// <summary>For the host: the builder that composes a scene's objects, under its build index and name.</summary>
        public static void RegisterScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex)
        {
            if (scenes.ContainsKey(sceneBuildIndex)) pending = sceneBuildIndex;
            else Debug.LogError($"Cannot load scene: Invalid scene index ({sceneBuildIndex}).");
        }

        public static void LoadScene(string sceneName)
        {
            foreach (var pair in scenes)
            {
                if (pair.Value.name == sceneName)
                {
                    pending = pair.Key;
                    return;
                }
            }
            Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings.");
        }

        // Called by the world at the end of a frame: the scene to load now, if any.
        internal static bool TakePending(out Scene old, out Scene next, out Action build)
        {
            old = active;
            next = default;
            build = null;
            if (pending == null) return false;
            int index = pending.Value;
            pending = null;
            next = new Scene(scenes[index].name, index);
            build = scenes[index].build;
            return true;
        }

        internal static void Unloaded(Scene old, Scene next)
        {
            World.Guard(() => sceneUnloaded?.Invoke(old));
            active = next;
        }

        internal static void ResetState()
        {
            active = new Scene("", -1);
            pending = null;
            sceneUnloaded = null;
        }
    }
}

namespace UnityEngine
{
    public static partial class World
    {
        // End of frame: destroys what is not kept, builds the next scene, wakes it, then OnLevelWasLoaded.
        static void LoadPendingScene()
        {
            if (!SceneManagement.SceneManager.TakePending(out var old, out var next, out var build)) return;
            foreach (var go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent is null && !go.keepOnLoad) DestroyNow(go);
            }
            RunDestroys();
            Compact();
            SceneManagement.SceneManager.Unloaded(old, next);
            building = true;
            try
            {
                Guard(build);
            }
            finally
            {
                building = false;
            }
            WakeAll();
            // As in a player, the first scene loaded at start (or after a reset) gets no OnLevelWasLoaded.
            if (old.buildIndex >= 0) SendToAll("OnLevelWasLoaded", next.buildIndex);
        }
    }
}
