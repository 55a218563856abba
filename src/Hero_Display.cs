/*
 * Shows or hides a range sprite whose width and height are twice the range, so range 1.5 gives 3
 * by 3.
 */
using UnityEngine;

public class Hero_Display : MonoBehaviour {

	[SerializeField] private SpriteRenderer rangerRenderer;

	void Awake() {
		ShowRanger(false);
	}
	public void ShowRanger(bool show){
		rangerRenderer.enabled = show;
	}

	public void SetRanger(float ranger){
		rangerRenderer.size = Vector2.one * ranger * 2f;
	}
}
