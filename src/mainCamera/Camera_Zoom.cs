using System;
using System.Collections.Generic;
using UnityEngine;

namespace mainCamera
{
    public class Camera_Zoom : MonoBehaviour
    {
		#region Variable
		[SerializeField] private Camera cameraView;
		/// <summary>
		/// Zoom works only while every predicate returns true. Start adds one that always returns
		/// true.
		/// </summary>
		public List<Func<bool>> CanZoom = new List<Func<bool>>();
		[SerializeField] private float zoomScale = 1;

		private int touchCount = -1;
		[SerializeField] private ZoomSize zoomSize;
		private float startSize;
		private float dPush;
		#endregion
		#region Basic
		void Start()
		{
			// The size at Start becomes the zoom-out limit.
			zoomSize.max = cameraView.orthographicSize;
			CanZoom.Add(() => true);
		}

		void LateUpdate()
		{
			ZoomCamera();
		}
		#endregion
		#region Calculate
		private bool canZoom
		{
			get { return CanZoom.FindIndex(x => !x()) == -1; }
		}
		#endregion
		#region Method

		private void ZoomCamera()
		{
			if (canZoom)
			{
				Vector3 center = GetPosCenter();
				float sumDistance = 0;
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					// Sum of the distances from each touch to the pointer position, over the
					// view's size, so the spread does not shrink as the view zooms in. With no
					// touches it is 0, and the size is left unchanged.
					sumDistance += Vector2.Distance(center, GetPosTouch(touch)) / cameraView.orthographicSize;
				}

				// When the finger count changes, the reference size and distance are reset, so
				// adding or lifting a finger does not make the zoom jump.
				if (Input.touchCount != touchCount)
				{
					touchCount = Input.touchCount;
					startSize = cameraView.orthographicSize;
					dPush = sumDistance;
				}

				if (sumDistance != 0)
				{
					// The size scales with the inverse of the pinch spread. For example, with
					// startSize 5, a spread that doubles and zoomScale 1, size is 2.5. zoomScale
					// multiplies how far the size moves from startSize.
					float size = (startSize * (dPush / sumDistance) - startSize) * zoomScale + startSize;
					size = Mathf.Min(size, zoomSize.max);
					size = Mathf.Max(size, zoomSize.min);
					// The target is clamped to the min and max limits above; each frame eases
					// toward it by deltaTime*5.
					cameraView.orthographicSize = Mathf.Lerp(cameraView.orthographicSize, size, Time.deltaTime * 5);
				}
			}
		}

		private Vector3 GetPosTouch(Touch touch)
		{
			return cameraView.ScreenToWorldPoint(touch.position);
		}

		private Vector3 GetPosCenter()
		{
			return cameraView.ScreenToWorldPoint(Input.mousePosition);
		}
        #endregion
    }
}
