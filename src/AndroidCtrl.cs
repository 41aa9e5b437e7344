using UnityEngine;

public class AndroidCtrl : MonoBehaviour
{
    private void Update()
    {
        // Escape is the Android back key. GetKey is true every frame it is held.
        if (Input.GetKey(KeyCode.Escape))
        {
            UIManager.Instance.CallQuit();
        }
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
