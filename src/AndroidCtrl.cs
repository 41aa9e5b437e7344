using UnityEngine;

public class AndroidCtrl : MonoBehaviour
{
    private void Update()
    {
        // Escape is the Android back key. GetKeyDown is true only on the frame it is pressed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UIManager.Instance.CallQuit();
        }
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
