/*
 * Opens the address held in StaticData.linkFB with the device's default handler.
 */
using UnityEngine;

public class BoardNoticeFeedback : MonoBehaviour
{
    public void GoToFanPage() {
        Application.OpenURL(StaticData.linkFB);
    }
}
