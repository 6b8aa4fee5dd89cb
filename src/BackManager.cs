/*
 * Toggles a confirmation panel with Escape, pausing the game while it shows and resuming when
 * hidden. A half-second cooldown in unscaled time stops a held key from toggling every frame, and
 * it keeps running while paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackManager : MonoBehaviour
{
    public GameObject confirmPanel;

    bool isReady = true;

    float readyTime;

    void Start()
    {
        confirmPanel.SetActive(false);
    }

    void Update()
    {
        if (!isReady && Time.unscaledTime >= readyTime)
            GetReady();

        if (Input.GetKey(KeyCode.Escape) && isReady)
        {
            if (confirmPanel.activeSelf)
                Hide();
            else
                Show();

            isReady = false;

            readyTime = Time.unscaledTime + 0.5f;
        }
    }

    void GetReady()
    {
        isReady = true;
    }

    public void Show()
    {
        confirmPanel.SetActive(true);
        // Hide sets timeScale back to 1, not to whatever value it had before.
        Time.timeScale = 0;
    }

    public void Hide()
    {
        confirmPanel.SetActive(false);
        Time.timeScale = 1;
    }

    public void OpenUrl()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }
}
