/*
 * Each frame pins the main camera's size and rescales Root to screen height.
 */
using UnityEngine;

public class CameraT : MonoBehaviour
{
	public GameObject Root;//设置模型旋转按钮的中心点
	void Update ()
	{
        Camera.main.orthographicSize = 1;
        // Integer math: a height of 1080 gives 540 * 10 = 5400.
        float temp = Screen.height / 2 * 10;
        //按比例缩放
        Root.transform.localScale = new Vector3(1 / temp, 1 / temp, 1);//根据模型放大策略，保持缩放变动幅度一致
	}
}
