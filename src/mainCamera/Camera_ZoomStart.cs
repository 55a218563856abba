/*
 * Plays the opening camera move. One frame after start it sets the game state to free, shrinks the
 * view to two thirds of its size, then waits for startZoom and one second. It then zooms back out,
 * re-clamping the position to the map through Camera_Control, and waits for nextStep and another
 * second before setting the state to playing. StopActionStartGame stops the last started run
 * wherever it has got to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace mainCamera
{
    public class Camera_ZoomStart : MonoBehaviour
    {
        [SerializeField] private Camera cameraView;
        [HideInInspector] public bool nextStep = true;
        [HideInInspector] public bool startZoom = true;
        private Camera_Control camera_Control;
        private float sizeCam = 0;
        private Coroutine actionStartControl;

        void Awake()
        {
            camera_Control = GetComponent<Camera_Control>();
        }

        void Start()
        {
            CameraActionStartGame();
        }

		public void CameraActionStartGame()
        {
            actionStartControl = StartCoroutine(ActionControl());
        }

        public void StopActionStartGame()
        {
            if (actionStartControl != null)
                StopCoroutine(actionStartControl);
        }

        IEnumerator ActionControl()
        {
            yield return new WaitForEndOfFrame();
            this.gamePlay_Control().gameState = GamePlay_GameState.GameState.free;

            sizeCam = cameraView.orthographicSize;
            cameraView.orthographicSize = sizeCam / 1.5f;

            yield return new WaitUntil(() => startZoom);

            float speed = 1.0f;
            yield return new WaitForSeconds(1);
            while (cameraView.orthographicSize < sizeCam)
            {
                cameraView.orthographicSize = Mathf.MoveTowards(cameraView.orthographicSize,
                                                    sizeCam, Time.deltaTime * speed);

                transform.position = camera_Control.GetPosInMap(transform.position);
                // Zoom speed starts at 1 unit per second and is divided by 1.005 each frame down
                // to a floor of 0.25, which it reaches after about 278 frames.
                speed /= 1.005f;
                if (speed < 0.25f)
                    speed = 0.25f;
                yield return null;
            }

            yield return new WaitUntil(() => nextStep);
            yield return new WaitForSeconds(1);

			this.gamePlay_Control().gameState = GamePlay_GameState.GameState.playing;
        }
    }
}
