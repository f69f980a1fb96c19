/*
 * Holds three integer layer constants: background 0, front plane 1, detail plane 2.
 */
using UnityEngine;

namespace Endless2DTerrain {
    public static class RenderQueue {
        public const int FrontPlane = 1;
        public const int DetailPlane = 2;
        public const int Background = 0;
    }
}
