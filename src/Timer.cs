/*
 * Shows elapsed play time, less paused time, as minutes:seconds:hundredths in a TextMesh placed
 * near the top-right of the HUD camera's view.
 */
using UnityEngine;

using Rect = UnityEngine.Rect;

public class Timer : MonoBehaviour
{
    string textTime;
    float guiTime;
    bool stoptime;
    float startTime;
    TextMesh textMesh;
    float startPauseTime;
    float TotalPauseTime;
    float PauseTime;
    bool isPause;

    int offsetY;
    bool isFinish;
    

	float screenX; 
	float screenY;

	Camera HUDCamera;

	int offsetX = -370;

    void Awake()
    {
        startTime = Time.time;
        textMesh = GetComponent<TextMesh>();
		screenY = Screen.height/1200f;
		screenX = Screen.width;
		HUDCamera = GameObject.FindWithTag("HUDCamera").GetComponent("Camera") as Camera;       
        DrawHUD ();
    }
    
    void DrawHUD()
    {
		// offsetY is never assigned, so the text sits at the screen's top edge, 370 reference
		// pixels in from the right edge.
		transform.position = HUDCamera.ScreenToWorldPoint(new Vector3(screenX + offsetX*screenY, screenY*1200f + offsetY*screenY, 2f));
		transform.localScale = 1.0f/3.0f * HUDCamera.orthographicSize * Vector3.one;
    }

    void FixedUpdate()
    {
        if (isPause)
        {
            // While paused, only the length of the current pause is tracked; OnResumeGame adds it
            // to TotalPauseTime.
            PauseTime = Time.time - startPauseTime;            
        }

        else
        {
            guiTime = Time.time - startTime - TotalPauseTime;
            float minutes = Mathf.Floor(guiTime / 60);
            float seconds = Mathf.Floor(guiTime % 60);
            // For 75.437 seconds this gives 1, 15 and 43, shown as 01:15:43.
            float fractions = Mathf.Floor((guiTime * 100) % 100);
            textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fractions);
            textMesh.text = textTime;
        }
    }
    
    public void OnPauseGame()
    {
        isPause = true;
        startPauseTime = Time.time;
    }

    public void OnResumeGame()
    {
        isPause = false;
        TotalPauseTime += PauseTime;
    }
}
