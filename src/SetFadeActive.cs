/*
 * Hides the black panel and shows the fade-out object in its place.
 */
using UnityEngine;

public class SetFadeActive : MonoBehaviour
{
    public GameObject blackPanel;
    public GameObject fadeOut;
    public void setFadeActive()
    {
        blackPanel.SetActive(false);
        fadeOut.SetActive(true);
    }
}
