using System;

namespace mainCamera
{
    /// <summary>
    /// Orthographic size limits of the pinch zoom.
    /// </summary>
    [Serializable]
    public struct ZoomSize
    {
        public float min;
        public float max;
    }
}
