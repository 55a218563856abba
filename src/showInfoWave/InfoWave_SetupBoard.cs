/*
 * Sizes the board sprite to a grid of x by y cells; x 5 and y 2 with offsets 1 and 0.7 give 5 by
 * 1.4.
 */
using UnityEngine;

namespace showInfoWave
{
    public class InfoWave_SetupBoard : MonoBehaviour {
        [SerializeField] private SpriteRenderer boardSpriteRenderer;
        [SerializeField] private float offsetX;
        [SerializeField] private float offsetY;

        public void SetSize(int x , int y){
            boardSpriteRenderer.size = new Vector2(x * offsetX , y * offsetY);
        }
    }
}
