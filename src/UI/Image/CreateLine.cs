using System.Collections.Generic;
using UnityEngine;

namespace UI.Image
{
    /// <summary>
    /// Draws a road through a list of points with the LineRenderer on this object.
    /// </summary>
    [RequireComponent(typeof(LineRenderer))]
    public class CreateLine : MonoBehaviour
    {
        private LineRenderer lineRenderer;
        void Awake()
        {
            lineRenderer = GetComponent<LineRenderer>();
        }

        public void CreateLineRenderer(List<Vector3> listPoint)
        {
            lineRenderer.positionCount = listPoint.Count;
            lineRenderer.SetPositions(listPoint.ToArray());
        }

        public void Off()
        {
            lineRenderer.positionCount = 0;
            gameObject.SetActive(false);
        }
    }
}
