/*
 * Scales this object by the screen's aspect ratio relative to 800 by 1280, then divides the listed
 * transforms' scales by that factor when it exceeds one.
 */
using UnityEngine;

public class ResolutionFix : MonoBehaviour
{
    private const float DEFAULT_HEIGHT = 1280f;
    private const float DEFAULT_WIDTH = 800f;

    public Transform[] fixPos;

    /// <summary>
    /// Static, so all instances share the factor written by the most recent Awake.
    /// </summary>
    static float scaleFactor;
    
    void Awake()
    {
        float fixedRatio = DEFAULT_WIDTH / DEFAULT_HEIGHT;
        float screenRatio = (float)Screen.width / (float)Screen.height;
        // A 1080 by 1920 screen gives 0.5625 over 0.625, a factor of 0.9.
        scaleFactor = screenRatio / fixedRatio;

        transform.localScale *= scaleFactor;
    }

    private void Start()
    {
        if (fixPos != null && scaleFactor > 1f)
        {
            for (int i = 0; i < fixPos.Length; i++)
            {
                // Divides by the factor, so a unit scale at factor 1.25 becomes 0.8.
                fixPos[i].localScale /= scaleFactor;
            }
        }
    }
}
