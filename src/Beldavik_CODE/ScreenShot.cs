/*
 * Saves a PNG screenshot into the application data folder whenever Space is pressed, named by the
 * local time.
 */
using UnityEngine;
using System;

public class ScreenShot : MonoBehaviour {
    //保存形式 : yyyy-MM-dd-HH-mm-ss
    string format;

    void Start()
    {
        // Names resolve only to the second, so two captures in one second share a file name.
        format = "yyyy-MM-dd-HH-mm-ss";
        //キャプチャData格納場所は[xxxx/Assets/]
    }

    void Update()
    {
        // キャプチャを実行するキーを設定 今回は任意のキーボードキー
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // ScreenShot名は現在時刻
            Application.CaptureScreenshot(Application.dataPath + "/" + DateTime.Now.ToString(format) + ".png");
        }
    }
}
